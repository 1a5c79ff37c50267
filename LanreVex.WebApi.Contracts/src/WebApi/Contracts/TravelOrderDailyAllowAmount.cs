/*
 * Amount row for an allowance code on a date, with two nullable prices, a nullable km value and a
 * currency.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderDailyAllowAmount
    {
        public int anQId { get; set; }
        public string acDailyAllow { get; set; }
        public DateTime adDate { get; set; }
        public decimal? anPriceTo { get; set; }
        public int? anKm { get; set; }
        public decimal? anPriceAbove { get; set; }
        public string acCurrency { get; set; }
    }
}
