/*
 * Holds one serial-number or package line of a THeMove document, tied to the document through
 * AcKey and to a THeSetItem through AcIdent. Quantity is a required decimal, while pack quantity
 * and stock price are nullable.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeMoveItemSerialNo
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcType { get; set; }
        public string AcSerialNo { get; set; }
        public string AcIdent { get; set; }
        public string AcPackage { get; set; }
        public decimal AnQty { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcSnwotype { get; set; }
        public decimal? AnPackQty { get; set; }
        /// <summary>
        /// AdDateDue is a non-nullable DateTime, so a row built in code without setting it carries
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime AdDateDue { get; set; }
        public int AnQid { get; set; }
        public double? AnStockPrice { get; set; }

        /// <summary>
        /// Despite the navigation's name, it is keyed on AcKey and resolves to the THeMove whose
        /// key equals that value.
        /// </summary>
        [ForeignKey("AcKey")]
        public THeMove THeMoveOutNavigation { get; set; }
        [ForeignKey("AcIdent")]
        public THeSetItem AcIdentNavigation { get; set; }
    }
}
