/*
 * Holds one row attached to a THeMove document. It carries amount, percent and quantity values
 * along with nullable stamps for who inserted or changed the row and when. Through AcKey it
 * references the THeMove, and through AcSetOfTax it references a THeSetDuty record, so either can
 * be loaded with the row.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeMoveItemExciseOut
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public int AnNoCost { get; set; }
        public string AcType { get; set; }
        public string AcTransportCalcType { get; set; }
        public string AcInCalcRvc { get; set; }
        public string AcIncBase { get; set; }
        /// <summary>
        /// AnValue and AnValuePercent are double while AnPvvalue and AnPvocvalue are decimal, so
        /// arithmetic that mixes the two kinds needs an explicit cast.
        /// </summary>
        public double AnValue { get; set; }
        public double AnValuePercent { get; set; }
        public decimal AnPvvalue { get; set; }
        public decimal AnPvocvalue { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcCurrency { get; set; }
        public string AcBaseType { get; set; }
        public string AcSetOfTax { get; set; }
        public decimal? AnQty { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcUm { get; set; }
        public string AcIncStockValue { get; set; }
        public int AnQid { get; set; }

        /// <summary>
        /// The attribute makes AcKey the foreign key property for this navigation, so the THeMove
        /// that loads is the one whose key equals AcKey.
        /// </summary>
        [ForeignKey("AcKey")]
        public THeMove AcKeyNavigation { get; set; }
        [ForeignKey("AcSetOfTax")]
        public THeSetDuty AcSetOfTaxNavigation { get; set; }
    }
}
