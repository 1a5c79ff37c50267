/*
 * Groups one travel report position with its ticket costs and an advance payment. The position row
 * holds the trip window, allowance and field bonus prices, currency with exchange rate, kilometre
 * prices and counters, cost driver and vehicle data.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrder3CC
    {
        public TravelReportPosition Position { get; set; }
        /// <summary>
        /// Null unless it is set; no initializer creates an empty sequence.
        /// </summary>
        public IEnumerable<TravelOrderTicketCosts> TicketCosts { get; set; }
        public TravelReportCachReg AdvancePayment { get; set; }
    }

    public class TravelReportPosition
    {
        public string acKey { get; set; }
        public int anNo { get; set; }
        public string acSubject { get; set; }
        /// <summary>
        /// Date and hour are held as DateTime here, while adDateStart and adDateEnd below are
        /// strings despite the ad prefix, with UraOD and UraDO as separate strings.
        /// </summary>
        public System.DateTime? adDateHourFrom { get; set; }
        public string acCity { get; set; }
        public string acCountry { get; set; }
        public string acOrder { get; set; }
        public System.DateTime? adDateHourTo { get; set; }
        public string adDateStart { get; set; }
        public string UraOD { get; set; }
        public string adDateEnd { get; set; }
        public string UraDO { get; set; }
        /// <summary>
        /// The allowance prices and count are doubles, whereas the exchange rate and kilometre
        /// prices are decimals, so mixing them needs explicit conversion.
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
        /// Do500km is nullable and Nad500km is not, so Nad500km reads zero when it is unset.
        /// </summary>
        public int? Do500km { get; set; }
        public int Nad500km { get; set; }
        /// <summary>
        /// Both odometer counters are nullable and may be absent independently.
        /// </summary>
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
