/*
 * An advance payment amount together with its currency code.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class TravelReportCachReg
    {
        public string acCurrency { get; set; }
        public decimal anAdvancePayment { get; set; }
    }
}
