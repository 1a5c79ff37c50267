/*
 * Summary row for a received document, holding header text, a user, decimal totals and a discount.
 */
namespace LanreVex.Contracts.DataContracts.Reports
{
    public class ReceivedDocumentsData
    {
        public string? InvoiceRef { get; set; }
        public string? DocType { get; set; }
        public string? IssuedDate { get; set; }
        public string? PartnerName { get; set; }
        public string? User { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalAmountWithTax { get; set; }
        public decimal Discount { get; set; }
        /// <summary>
        /// Nullable, so a document with no exchange package leaves this null rather than zero.
        /// </summary>
        public int? ExchangePackageId { get; set; }
    }

}
