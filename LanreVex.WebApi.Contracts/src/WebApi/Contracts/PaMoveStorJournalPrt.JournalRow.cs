using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a move stor journal print entry.
    /// </summary>
    public class PaMoveStorJournalPrt
    {
        /// <summary>
        /// Gets or sets the identification of item movement.
        /// </summary>
        public string AcIdent { get; set; }

        /// <summary>
        /// Gets or sets the item movement name.
        /// </summary>
        public string AcIdentName { get; set; }

        /// <summary>
        /// Gets or sets the stock warehouse.
        /// </summary>
        public string AcWarehouse { get; set; }

        /// <summary>
        /// Gets or sets the date of the item movement.
        /// </summary>
        public DateTime AdDate { get; set; }

        /// <summary>
        /// Gets or sets the unique key of the record.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets the unique key of the record for display.
        /// </summary>
        public string AcKeyView { get; set; }

        /// <summary>
        /// Gets or sets the type of the movement item document.
        /// </summary>
        public string DocTypeType { get; set; }

        /// <summary>
        /// Gets or sets the time when the record was created.
        /// </summary>
        public string AdTimeIns { get; set; }

        /// <summary>
        /// Gets or sets the unit of measure for the item.
        /// </summary>
        public string AcUM { get; set; }

        /// <summary>
        /// Gets or sets the name of the subject.
        /// </summary>
        public string AcSubject { get; set; }

        /// <summary>
        /// Gets or sets the customer identifier for payment order.
        /// </summary>
        public string AcSubjectId { get; set; }

        /// <summary>
        /// Gets or sets the takeover quantity.
        /// </summary>
        public decimal Takeover { get; set; }

        /// <summary>
        /// Gets or sets the issue quantity.
        /// </summary>
        public decimal Issue { get; set; }

        /// <summary>
        /// Gets or sets the stock quantity after item movement.
        /// </summary>
        public decimal? AnStock { get; set; }

        /// <summary>
        /// Gets or sets the stock value after item movement.
        /// </summary>
        public decimal? AcStockEndValue { get; set; }

        /// <summary>
        /// Gets or sets the quantity sum.
        /// </summary>
        public decimal? StockRunningTotal { get; set; }

        /// <summary>
        /// Gets or sets the value of the item movement without VAT.
        /// </summary>
        public decimal AnValue { get; set; }

        /// <summary>
        /// Gets or sets the price of the item movement.
        /// </summary>
        public decimal AnPrice { get; set; }

        /// <summary>
        /// Gets or sets whether the value is calculated as priced (1)
        /// or unpriced (0) or in foreign exchange (2).
        /// </summary>
        public string AcStockValue { get; set; }
    }
}
