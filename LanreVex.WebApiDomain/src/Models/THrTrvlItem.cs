/*
 * Models one line of a THrTrvl, carrying its parent's AcKey and a number AnNo. It holds place,
 * time range, kilometre counters, allowance, currency and rate fields, meal texts, a GeoJSON text
 * field and audit stamps, plus a virtual navigation back to the header.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THrTrvlItem
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcSubject { get; set; }
        public string AcPost { get; set; }
        public string AcCity { get; set; }
        public string AcCountry { get; set; }
        public DateTime? AdDateHourFrom { get; set; }
        public DateTime? AdDateHourTo { get; set; }
        public int? AnKmcounterBefore { get; set; }
        public int? AnKmcounterAfter { get; set; }
        public string AcDailyAllow { get; set; }
        /// <summary>
        /// Allowance prices and counts are double?, while rates and kilometre prices are decimal?.
        /// C# has no implicit conversion between the two, so the double product AnDayAllowNo *
        /// AnPriceDailyAllow cannot be multiplied by AnFxrate without an explicit cast. double can
        /// also carry binary rounding: 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        public double? AnPriceDailyAllow { get; set; }
        public string AcCurrency { get; set; }
        public decimal? AnFxrate { get; set; }
        public double? AnPriceFieldBonus { get; set; }
        public double? AnDayAllowNo { get; set; }
        public int? AnKm { get; set; }
        public decimal? AnPriceKm { get; set; }
        public int? AnLimitPriceKm { get; set; }
        public decimal? AnPrice500Km { get; set; }
        public string AcNotInCurrency { get; set; }
        public string AcCostDrv { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcOrder { get; set; }
        public string AcRetNote { get; set; }
        public string AcViacle { get; set; }
        public string AcCarRegNo { get; set; }
        public string AcSuppCarRegNo { get; set; }
        public string AcSuppViacle { get; set; }
        public string AcBreakfast { get; set; }
        public string AcLunch { get; set; }
        public string AcDinner { get; set; }
        public string AcGeoJson { get; set; }
        public string AcCurrencyKm { get; set; }
        public decimal? AnFxrateKm { get; set; }
        public string AcNotInCurrencyKm { get; set; }
        public int AnQid { get; set; }
        public string AcDept { get; set; }
        public string AcLocoDriving { get; set; }
        /// <summary>
        /// Virtual, so a derived proxy type can supply the parent on first access. It is null on a
        /// new instance until assigned or loaded.
        /// </summary>
        public virtual THrTrvl AcKeyNavigation { get; set; }

    }
}
