/*
 * Financial report row: a balance-of-account string, name, type and document names, two column
 * strings, a decimal factor and rounding value, an optional plan id, and a block of Esef document,
 * identifier, horizontal and tag strings; it declares no key or navigation attributes.
 */
#nullable disable
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeFinReport
    {
        public string AcBalanceOfAcct { get; set; }
        public string AcName { get; set; }
        public string AcActive { get; set; }
        public string AcType { get; set; }
        public string AcNameDoc { get; set; }
        public string AcMove { get; set; }
        public string AcColumn1 { get; set; }
        public string AcColumn2 { get; set; }
        /// <summary>
        /// AnFactor and AnRoundItem are non-nullable decimals, so a new row starts both at 0.
        /// </summary>
        public decimal AnFactor { get; set; }
        public decimal AnRoundItem { get; set; }
        public string AcIsZeus { get; set; }
        public string AcSetOf { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcNote { get; set; }
        public int AnQid { get; set; }
        public int? AnPlanId { get; set; }
        public string AcNameDocEsef { get; set; }
        public string AcEsefdocument { get; set; }
        public string AcEsefidentifier { get; set; }
        public string AcEsefhorizontal { get; set; }
        /// <summary>
        /// Ten separate tag properties, AcEseftag1 to AcEseftag10, rather than a collection; code
        /// reading them by position must name each.
        /// </summary>
        public string AcEseftag1 { get; set; }
        public string AcEseftag2 { get; set; }
        public string AcEseftag3 { get; set; }
        public string AcEseftag4 { get; set; }
        public string AcEseftag5 { get; set; }
        public string AcEseftag6 { get; set; }
        public string AcEseftag7 { get; set; }
        public string AcEseftag8 { get; set; }
        public string AcEseftag9 { get; set; }
        public string AcEseftag10 { get; set; }
    }
}
