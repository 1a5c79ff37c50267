/*
 * Holds a standalone row with value, percent, payment method and error text, plus an optional
 * fiscal date. It has no navigation properties, so related rows cannot be reached from it
 * directly.
 */
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeMoveTipFiscalisation
    {
        public int AnQid { get; set; }
        public int AnMoveQid { get; set; }
        /// <summary>
        /// AnValue and AnPercent are non-nullable decimals and default to 0 when unset.
        /// </summary>
        public decimal AnValue { get; set; }
        public string AcError { get; set; }
        public string AcFiscalised { get; set; }
        public string AcPayMethod { get; set; }
        public string AcType { get; set; }
        public decimal AnPercent { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdFiscalDate { get; set; }
    }
}
