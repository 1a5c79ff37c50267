using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents configuration settings for a price change document type.
    /// </summary>
    public class PaSetDocTypePrCh
    {
        /// <summary>
        /// Gets or sets the warehouse.
        /// </summary>
        public string AcWarehouse { get; set; }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        public string AcDocType { get; set; }

        /// <summary>
        /// Gets or sets the marked flag.
        /// </summary>
        public string AcMarked { get; set; }

        /// <summary>
        /// Gets or sets the time when the record was inserted.
        /// </summary>
        public DateTime? AdTimeIns { get; set; }

        /// <summary>
        /// Gets or sets the time when the record was changed.
        /// </summary>
        public DateTime? AdTimeChg { get; set; }

        /// <summary>
        /// Gets or sets the user ID who changed the record.
        /// </summary>
        public int? AnUserChg { get; set; }

        /// <summary>
        /// Gets or sets the user ID who inserted the record.
        /// </summary>
        public int? AnUserIns { get; set; }

        /// <summary>
        /// Gets or sets the record version ID.
        /// </summary>
        public int AnQid { get; set; }

        /// <summary>
        /// Gets or sets the inverted price change document flag.
        /// </summary>
        public string AcMarkedRt { get; set; }
    }
}
