/*
 * Cash receipt record keyed by QId, carrying its AcCashReceipt value with Acct, Dept and CostDrv.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CashReceipt
    {
        public int QId { get; set; }
        public string AcCashReceipt { get; set; }
        public string Acct { get; set; }
        public string Dept { get; set; }
        public string CostDrv { get; set; }
    }
}
