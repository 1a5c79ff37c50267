/*
 * One travel report row per acKey and anNo. It combines dates, place, daily allowance and field
 * bonus prices, currency and exchange rate, kilometres and their prices, counters and vehicle
 * data. Numeric types are mixed, with double, decimal and int side by side, so combining them
 * needs explicit conversions.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHrTrvlReportPoz
    {
        public string acKey { get; set; }
        public int anNo { get; set; }
        public string acSubject { get; set; }
        public DateTime? adDateHourFrom { get; set; }
        public string acCity { get; set; }
        public string acCountry { get; set; }
        public string acOrder { get; set; }
        public DateTime? adDateHourTo { get; set; }
        /// <summary>
        /// adDateStart, UraOD, adDateEnd and UraDO are strings, unlike the DateTime fields above,
        /// so any formatting has already been applied.
        /// </summary>
        public string adDateStart { get; set; }
        public string UraOD { get; set; }
        public string adDateEnd { get; set; }
        public string UraDO { get; set; }
        public double? anPriceDailyAllow { get; set; }
        public double? anPriceFieldBonus { get; set; }
        public string acCurrency { get; set; }
        public decimal? anFXRate { get; set; }
        public int? anLimitPriceKM { get; set; }
        public double? anDayAllowNo { get; set; }
        public int? anKm { get; set; }
        public decimal? anPriceKM { get; set; }
        public decimal? anPrice500KM { get; set; }
        public string acNotInCurrency { get; set; }
        public int? Do500km { get; set; }
        /// <summary>
        /// Non-nullable, unlike Do500km, so it reads as zero when unset.
        /// </summary>
        public int Nad500km { get; set; }
        public int? anKMCounterBefore { get; set; }
        public int? anKMCounterAfter { get; set; }
        public string acCostDrv { get; set; }
        public string acPost { get; set; }
        public string acDailyAllow { get; set; }
        public string acRetNote { get; set; }
        public string acCurrencyKM { get; set; }
        public string acCarRegNo { get; set; }
        public string acViacle { get; set; }
    }
}
