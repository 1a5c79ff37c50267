/*
 * Mapping row pairing a VAT code from THeSetTax with AcFiscVatcode for a fiscal template, with
 * AnQid as its key.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkFiscTemplateTax
    {
        [Key]
        public int AnQid { get; set; }
        public int? AnFiscTemplateQid { get; set; }
        public string AcVatcode { get; set; }
        /// <summary>
        /// ForeignKey ties this THeSetTax navigation to the AcVatcode string; AnFiscTemplateQid has
        /// none.
        /// </summary>
        [ForeignKey("AcVatcode")]
        public THeSetTax VHeSetTaxNavigation { get; set; }
        public string AcFiscVatcode { get; set; }
        public string AcCodeDataType { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
