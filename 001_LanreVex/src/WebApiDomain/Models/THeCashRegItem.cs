/*
 * Line of a THeCashReg header, with its own payment-method navigation, a decimal AnAmount, AcAcct,
 * AcCostDrv and AcDept texts and audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeCashRegItem
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcName { get; set; }
        public string AcPayMethod { get; set; }
        [ForeignKey("AcPayMethod")]
        public VHeSetPayMet AcPayMethodNavigation { get; set; }
        public decimal AnAmount { get; set; }
        public string AcLnkKey { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcAcct { get; set; }
        public string AcCostDrv { get; set; }
        public string AcDept { get; set; }
        public int? AnEventTypeId { get; set; }
        public string AcLinkDoc { get; set; }
        public int AnQid { get; set; }
        public string AcTrvlType { get; set; }
        /// <summary>
        /// Back-reference to the header; it has no [ForeignKey] attribute, so Entity Framework
        /// links it by convention or model configuration rather than by an attribute here.
        /// </summary>
        public THeCashReg AcKeyNavigation { get; set; }
    }
}
