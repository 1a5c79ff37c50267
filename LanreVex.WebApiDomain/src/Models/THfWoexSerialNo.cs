/*
 * Holds one serial-number row with a key, a line, a type, an ident, a package, quantities and a
 * due date, linked to an item and to a THfWoex.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THfWoexSerialNo
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcType { get; set; }
        public string AcSnwotype { get; set; }
        public string AcSerialNo { get; set; }
        public string AcIdent { get; set; }
        public string AcPackage { get; set; }
        public decimal AnQty { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public decimal? AnPackQty { get; set; }
        /// <summary>
        /// AdDateDue is non-nullable, so an unset due date reads as DateTime.MinValue.
        /// </summary>
        public DateTime AdDateDue { get; set; }
        public int AnQid { get; set; }
        public int AnMultiRecId { get; set; }

        [ForeignKey("AcIdent")]
        public virtual THeSetItem AcIdentNavigation { get; set; }
        /// <summary>
        /// Unlike AcIdentNavigation, this has no ForeignKey attribute, so EF resolves its key by
        /// convention or fluent configuration.
        /// </summary>
        public virtual THfWoex AcKeyNavigation { get; set; }
    }
}
