/*
 * One daily allowance line for item AnNo of AcKey, with country, time span, allowance count,
 * reduced, half, full and applied prices, string meal flags, value, currency and exchange rate.
 * anFxRate and CalcFactor are non-nullable decimals, so they read as zero when unset.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VRwTrvlItemDailyAllow
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public int AnId { get; set; }
        public int AnQid { get; set; }
        public string AcCountry { get; set; }
        public DateTime? AdDateHourFrom { get; set; }
        public DateTime? AdDateHourTo { get; set; }
        public string AcDailyAllow { get; set; }
        public double? AnDayAllowNo { get; set; }
        public decimal? AnPriceReducedDailyAllow { get; set; }
        public decimal? AnPriceHalfDailyAllow { get; set; }
        public decimal? AnPriceFullDailyAllow { get; set; }
        public decimal? anPriceDailyAllow { get; set; }
        public string AcBreakfast { get; set; }
        public string AcLunch { get; set; }
        public string AcDinner { get; set; }
        public decimal? AnValue { get; set; }
        public string AcCurrency { get; set; }
        public decimal anFxRate { get; set; }
        public decimal CalcFactor { get; set; }
        public decimal? CalcPriceFieldBonus { get; set; }
    }
}
