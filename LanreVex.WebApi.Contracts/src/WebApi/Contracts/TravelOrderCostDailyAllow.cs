/*
 * One daily allowance cost line of a travel order, identified by a Guid and by document key, line
 * and cost numbers. Its price, rate and count are nullable doubles.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderCostDailyAllow
    {
        /// <summary>
        /// Defaults to Guid.Empty when it is not assigned.
        /// </summary>
        public Guid Id { get; set; }
        public string acKey { get; set; }
        public int anNo { get; set; }
        public int anCostNo { get; set; }
        public int? anType { get; set; }
        public string acNote { get; set; }
        public double? anPriceCurrency { get; set; }
        public string acCurrency { get; set; }
        public double? anFXRate { get; set; }
        public string acNotInCurrency { get; set; }
        public string acName { get; set; }
        public double? anDayAllowNo { get; set; }
        public string acNotForPayment { get; set; }
    }
}
