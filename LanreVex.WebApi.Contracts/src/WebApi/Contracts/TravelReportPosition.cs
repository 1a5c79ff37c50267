/*
 * Describes one travel report position. It holds subject, start and end both as nullable
 * date-times and as text fields, city, country and order. It also holds allowance and bonus
 * prices, currency and fx rate, kilometre counts and prices, cost driver, post, car data and a
 * return note.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class TravelReportPosition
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
        /// adDateStart and adDateEnd are strings, while adDateHourFrom and adDateHourTo are
        /// DateTime?; nothing here keeps them in step.
        /// </summary>
        public string adDateStart { get; set; }
        public string UraOD { get; set; }
        public string adDateEnd { get; set; }
        public string UraDO { get; set; }
        /// <summary>
        /// The prices mix double? and decimal? types, so arithmetic across them needs an explicit
        /// conversion.
        /// </summary>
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
        /// <summary>
        /// Do500km is nullable but Nad500km is not, so an unset Nad500km reads as 0.
        /// </summary>
        public int? Do500km { get; set; }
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
