/*
 * Item-level row for received documents; header fields are repeated beside the product, quantity,
 * prices, values, tax and note fields.
 */
namespace LanreVex.Contracts.DataContracts.Reports
{
    public class ReceivedDocumentsDetailedData
    {
        public string? InvoiceRef { get; set; }
        public string? DocType { get; set; }
        public string? IssuedDate { get; set; }
        public string? PartnerName { get; set; }
        public string? ProductName { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal PriceWithTax { get; set; }
        public decimal ValueWithoutTax { get; set; }
        public decimal ValueWithTax { get; set; }
        /// <summary>
        /// Text, while TaxValue is decimal.
        /// </summary>
        public string? TaxFactor { get; set; }
        public decimal TaxValue { get; set; }
        public string? Note { get; set; }
        /// <summary>
        /// Kept as text like IssuedDate, so whoever fills the row sets the date format.
        /// </summary>
        public string? NoteDate { get; set; }
        /// <summary>
        /// Nullable, so a row with no package stays null rather than zero.
        /// </summary>
        public int? ExchangePackageId { get; set; }
    }

}
