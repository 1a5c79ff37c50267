/*
 * Statement header values. The date, amounts, count and rate are all nullable, so any of them may
 * be null.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class ImportStatementHeaderResponse
    {
        public string TrRn { get; set; }
        public string AcName { get; set; }
        public string Zst { get; set; }
        public DateTime? AdDate { get; set; }
        /// <summary>
        /// Decimal keeps these amounts exact, unlike double.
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
        /// <summary>
        /// Nullable decimal, unlike the strings around it, so it is null when no rate is supplied.
        /// </summary>
        public decimal? AnFXRate { get; set; }
        public string AcMarked { get; set; }      
    }
}
