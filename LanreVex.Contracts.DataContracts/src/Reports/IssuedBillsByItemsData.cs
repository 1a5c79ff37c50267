/*
 * Product report row with an ident and a measure unit; the decimal quantity allows fractional
 * units, and only net and gross values are kept.
 */
namespace LanreVex.Contracts.DataContracts.Reports
{
    public class IssuedBillsByItemsData
    {
        public string? ProductName { get; set; }
        public string? Ident { get; set; }
        public string? MeasUnit { get; set; }
        public decimal Quantity { get; set; }
        public decimal ValueWithoutTax { get; set; }
        public decimal ValueWithTax { get; set; }
    }
}
