using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a request to get items excise information.
    /// </summary>
    public class ItemsExciseRequest
    {
        /// <summary>
        /// Gets or sets the item identification.
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// Gets or sets the document key.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets the date for excise calculation.
        /// </summary>
        public DateTime? Date { get; set; }
    }

    /// <summary>
    /// Represents the excise calculation result.
    /// </summary>
    public class ItemExcises
    {
        /// <summary>
        /// Gets or sets the base for inclusive excise.
        /// </summary>
        public decimal IncBase { get; set; }

        /// <summary>
        /// Gets or sets the base for non-inclusive excise.
        /// </summary>
        public decimal NotIncBase { get; set; }

        /// <summary>
        /// Gets or sets the base percentage for inclusive excise.
        /// </summary>
        public decimal IncBaseP { get; set; }

        /// <summary>
        /// Gets or sets the base percentage for non-inclusive excise.
        /// </summary>
        public decimal NotIncBaseP { get; set; }
    }
}
