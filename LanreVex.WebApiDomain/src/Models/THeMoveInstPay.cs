/*
 * Holds one THeMoveInstPay row keyed by AcKey, giving a dated amount with an instalment number,
 * payment details, reference numbers, an optional percent and currency amount, and user and time
 * stamps. No navigation property is declared.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeMoveInstPay
    {
        public string AcKey { get; set; }
        /// <summary>
        /// AdDate and AnAmount are non-nullable, so an unset instance holds DateTime.MinValue and 0
        /// rather than null. AnPercent and AnCurrAmount below can be null.
        /// </summary>
        public DateTime AdDate { get; set; }
        public decimal AnAmount { get; set; }
        public string AcConfrm { get; set; }
        public int AnInstalment { get; set; }
        public string AcNumber { get; set; }
        public string AcBank { get; set; }
        public string AcPayMethod { get; set; }
        public string AcInvoice { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnNo { get; set; }
        public string AcTransfered { get; set; }
        public string AcRefNo3 { get; set; }
        public string AcRefNo4 { get; set; }
        public string AcPayOrdKey { get; set; }
        public int AnQid { get; set; }
        public decimal? AnPercent { get; set; }
        public decimal? AnCurrAmount { get; set; }
    }
}
