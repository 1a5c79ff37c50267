/*
 * Holds one serial number row with its ident, package, quantities and due date. It is tied to a
 * THfWoexItem through AnWoexItemQid and to THeSetItem through AcIdent, which the [ForeignKey]
 * attribute names.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THfWoexItemSerialNo
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcType { get; set; }
        public string AcSnwotype { get; set; }
        public string AcSerialNo { get; set; }
        public string AcIdent { get; set; }
        public string AcPackage { get; set; }
        /// <summary>
        /// AnQty is a non-nullable decimal, while AnPackQty below may be null.
        /// </summary>
        public decimal AnQty { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public decimal? AnPackQty { get; set; }
        /// <summary>
        /// Non-nullable, so an unset due date is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime AdDateDue { get; set; }
        public int AnQid { get; set; }
        public int AnWoexItemQid { get; set; }
        public int AnMultiIssueId { get; set; }
 
        public virtual THfWoexItem AcWoexItem { get; set; }
        [ForeignKey("AcIdent")]
        public virtual THeSetItem AcIdentNavigation { get; set; }
    }
}
