/*
 * Report row holding a cashier name, an integer count and three decimal amounts: without tax, VAT
 * and with tax.
 */
namespace LanreVex.Contracts.DataContracts.Reports
{
    public class IssuedBillsByCashiersData
    {
        public string? CashierName { get; set; }
        public int Quantity { get; set; }
        public decimal ValueWithoutTax { get; set; }
        public decimal TotalVAT { get; set; }
        public decimal ValueWithTax { get; set; }
    }
}
