/*
 * One daily allowance row of a travel order. It holds the time window and total hours, an
 * allowance code and count, reduced, half and full prices, and the meals included. It also carries
 * the value with currency, exchange rate and factor, a field bonus, and flags for manual addition,
 * a domestic trip, the six-to-eight case and deletion.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderDailyAllow
    {
        public string AcKey { get; set; }
        /// <summary>
        /// Nullable, unlike the other integer numbers in this row.
        /// </summary>
        public int? AnNo { get; set; }
        public int DailyAllowOrdinalNumber { get; set; }
        public int anId { get; set; }
        /// <summary>
        /// anDailyAllowNo is a decimal and DailyAllowNo below is a nullable double. They are
        /// separate members, so setting one does not change the other.
        /// </summary>
        public decimal anDailyAllowNo { get; set; }
        public decimal anPriceDailyAllow { get; set; }
        public int QId { get; set; }
        public string CZakonodaja { get; set; }
        public string lIsInstallGE { get; set; }
        public string Country { get; set; }
        public DateTime? DateHourFrom { get; set; }
        public DateTime? DateHourTo { get; set; }
        public string TotalHours { get; set; }
        public string DailyAllow { get; set; }
        public double? DailyAllowNo { get; set; }
        public decimal? PriceReducedDailyAllow { get; set; }
        public decimal? PriceHalfDailyAllow { get; set; }
        public decimal? PriceFullDailyAllow { get; set; }
        /// <summary>
        /// The meal flags default to false, meaning no meal is included unless one is set.
        /// </summary>
        public bool IsBreakfastIncluded { get; set; }
        public bool IsLunchIncluded { get; set; }
        public bool IsDinnerIncluded { get; set; }
        public decimal? Value { get; set; }
        public string Currency { get; set; }
        public bool AddManual { get; set; }
        public decimal anFxRate { get; set; }
        public decimal CalcFactor { get; set; }
        public decimal? anPriceFieldBonus { get; set; }
        public bool IsDomestic { get; set; }
        public bool IsFromSixToEight { get; set; }
        /// <summary>
        /// Deletion is a flag on the row itself, so a row marked deleted can still be present in a
        /// list.
        /// </summary>
        public bool Deleted { get; set; }
    }
}
