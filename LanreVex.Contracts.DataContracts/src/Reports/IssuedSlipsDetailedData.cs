/*
 * Slip report row with a reference, a doc type, a text InvoiceUts, a product and a decimal
 * quantity; it carries no amounts.
 */
namespace LanreVex.Contracts.DataContracts.Reports
{
    public class IssuedSlipsDetailedData
    {
        public string? InvoiceRef { get; set; }
        public string? DocType { get; set; }

        public string? InvoiceUts { get; set; }
        public string? ProductName { get; set; }
        public decimal Quantity { get; set; }
    }
}
