using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents an inventory document linked to related documents.
    /// </summary>
    public class PaInventoryLink
    {
        /// <summary>
        /// Gets or sets the inventory document key.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets the inventory document key for display.
        /// </summary>
        public string AcKeyDisplay { get; set; }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        public string DocType { get; set; }

        /// <summary>
        /// Gets or sets the document type name.
        /// </summary>
        public string DocTypeName { get; set; }

        /// <summary>
        /// Gets or sets the warehouse/city.
        /// </summary>
        public string Receiver { get; set; }

        /// <summary>
        /// Gets or sets the date of the inventory.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Gets or sets the validation status.
        /// </summary>
        public string VerifyStatus { get; set; }

        /// <summary>
        /// Gets or sets the status display name.
        /// </summary>
        public string StatusDisplay { get; set; }

        /// <summary>
        /// Gets or sets the description of inventory.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the linked inventory document key (V type).
        /// </summary>
        public string AcKeyV { get; set; }

        /// <summary>
        /// Gets or sets the linked inventory document key for display (V type).
        /// </summary>
        public string AcKeyVDisplay { get; set; }

        /// <summary>
        /// Gets or sets the linked stock entry document key (M type).
        /// </summary>
        public string AcKeyM { get; set; }

        /// <summary>
        /// Gets or sets the linked stock entry document key for display (M type).
        /// </summary>
        public string AcKeyMDisplay { get; set; }

        /// <summary>
        /// Gets or sets the total inventory value.
        /// </summary>
        public decimal TotalInventoryValue { get; set; }
    }
}
