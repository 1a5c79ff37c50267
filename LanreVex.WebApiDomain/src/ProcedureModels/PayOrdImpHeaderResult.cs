/*
 * Carries a header row of strings, a nullable date, nullable decimal amounts, a nullable count and
 * a nullable rate. Every value-typed property is nullable, so each can hold null when no value is
 * present.
 */
using System;

namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class PayOrdImpHeaderResult
    {

        public string TrRn { get; set; }
        public string AcName { get; set; }
        public string Zst { get; set; }
        public DateTime? AdDate { get; set; }
        /// <summary>
        /// These four amounts are decimal rather than double, so they keep exact base-10 values.
        /// </summary>
        public decimal? PrSaldo { get; set; }
        public decimal? SaldoBR { get; set; }
        public decimal? SaldoDB { get; set; }
        public decimal? NovSaldo { get; set; }
        public int? StPozic { get; set; }
        public string AcDocType { get; set; }
        public string Temeljnica { get; set; }
        public string AcDoc { get; set; }
        public string AcLinkDoc { get; set; }
        public string AcNote { get; set; }
        public string AcCurrency { get; set; }
        public decimal? AnFXRate { get; set; }
        public string AcMarked { get; set; }


    }
}
