/*
 * One expense of item AnNo in AcKey, numbered by AnCostNo, with type, name, note, cost date, price
 * in currency, exchange rate, currency, value and two string flags. All amounts and the date are
 * required.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VRwTrvlItemExp
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public int AnCostNo { get; set; }
        public int AnQid { get; set; }
        public int AnType { get; set; }
        public string AcName { get; set; }
        public string AcNote { get; set; }
        public DateTime AdDateCost { get; set; }
        public decimal AnPriceCurrency { get; set; }
        public decimal AnFxRate { get; set; }
        public string AcCurrency { get; set; }
        public decimal AnValue { get; set; }
        public string AcNotInCurrency { get; set; }
        public string AcNotForPayment { get; set; }
    }
}
