/*
 * Flat report row that joins bill header fields (reference, type, issued date as text, partner and
 * its VAT flag, cashier) with item fields: quantity, prices with and without tax, values, tax and
 * two notes.
 */
namespace LanreVex.Contracts.DataContracts.Reports
{
    public class IssuedBillsDetailedData
    {
        public string? InvoiceRef { get; set; }
        public string? DocType { get; set; }
        public string? IssuedDate { get; set; }
        public string? PartnerName { get; set; }
        public bool IsPartnerVAT { get; set; }
        public string? PartnerVAT { get; set; }
        public string? Cashier { get; set; }
        public string? ProductName { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal PriceWithTax { get; set; }
        public decimal ValueWithoutTax { get; set; }
        public decimal ValueWithTax { get; set; }
        /// <summary>
        /// TaxFactor is text while TaxValue is decimal, so only TaxValue can be summed without
        /// parsing.
        /// </summary>
        public string? TaxFactor { get; set; }
        public decimal TaxValue { get; set; }
        public string? Note { get; set; }
        public string? ItemNote { get; set; }
    }
}
