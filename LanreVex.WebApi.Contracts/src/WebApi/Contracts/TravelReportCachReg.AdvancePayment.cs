/*
 * Advance payment amount with its currency; the amount reads zero if unset.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TravelReportCachReg
    {
        public string acCurrency { get; set; }
        public decimal anAdvancePayment { get; set; }
    }
}
