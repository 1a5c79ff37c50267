/*
 * Carries one payment-order bank record as settable properties. AnNo is the only non-nullable
 * value member, so it reads as 0 when unset, while the dates and amounts stay null.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class LHePayOrderOPBank
    {
        public int AnNo { get; set; }
        public string AcBank { get; set; }
        public string AcTr { get; set; }
        public string AcPriority { get; set; }
        public string AcUsePriority { get; set; }
        public DateTime? AdDate { get; set; }
        public decimal? AnZacSt { get; set; }
        public decimal? AnIzplacila { get; set; }
        public decimal? AnStanje { get; set; }
        public string AcKreiraj { get; set; }
        public decimal? AnSent { get; set; }
        public decimal? AnSelected { get; set; }
        public string AcBlocked { get; set; }
        public string AcCurrency { get; set; }
        public decimal? AnPayOrdLimit { get; set; }

    }
}
