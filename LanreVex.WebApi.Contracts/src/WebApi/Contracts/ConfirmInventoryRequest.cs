using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a request to confirm an inventory document.
    /// </summary>
    public class ConfirmInventoryRequest
    {
        /// <summary>
        /// Gets or sets the inventory document key.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets the receiver.
        /// </summary>
        public string Receiver { get; set; }

        /// <summary>
        /// Gets or sets the date of the inventory document.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets the inventory document type ('V').
        /// </summary>
        public string DocTypeV { get; set; }

        /// <summary>
        /// Gets or sets the stock entry document type ('M').
        /// </summary>
        public string DocTypeM { get; set; }

        /// <summary>
        /// Gets or sets the department.
        /// </summary>
        public string Department { get; set; }
    }

    /// <summary>
    /// Represents a request to get the state of an inventory document.
    /// </summary>
    public class InventoryStateRequest
    {
        /// <summary>
        /// Gets or sets the inventory document key.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets the receiver.
        /// </summary>
        public string Receiver { get; set; }

        /// <summary>
        /// Gets or sets the date of the inventory document.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is partial state.
        /// </summary>
        public bool IsPartialState { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to allow no stock.
        /// </summary>
        public bool AllowNoStock { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to allow packaged goods.
        /// </summary>
        public bool AllowPackagedGoods { get; set; }
    }
}
