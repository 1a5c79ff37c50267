/*
 * Total decimal quantity for one product name.
 */
namespace LanreVex.Contracts.DataContracts.Reports
{
    public class IssuedSlipsSummaryData
    {
        public string? ProductName { get; set; }
        public decimal TotalQuantity { get; set; }
    }
}
