/*
 * Holds one line under a THeMove, reached through THeMove.THeMoveCash, keyed back by AcKey and
 * numbered by AnNo. Each line carries a pay method, amounts in base and foreign currency, discount
 * and rebate values, terminal transaction fields and a tip flag.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeMoveCash
    {
        public string AcKey { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcKey")]
        public THeMove AcKeyNavigation { get; set; }
        public int AnNo { get; set; }
        public string AcPayMethod { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcPayMethod")]
        public VHeSetPayMet AcPayMethodNavigation { get; set; }
        /// <summary>
        /// AnAmount and AnAmountCurr are decimal, but AnRebate, AnRebateMove and AnRebateMoveError
        /// are double. Sums across them need an explicit conversion.
        /// </summary>
        public decimal AnAmount { get; set; }
        public string AcCurrency { get; set; }
        public decimal AnAmountCurr { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public string AcName { get; set; }
        public int AnQid { get; set; }
        public decimal AnDiscount { get; set; }
        public double AnRebate { get; set; }
        public double AnRebateMove { get; set; }
        public decimal AnForPayBase { get; set; }
        public decimal AnDiscountCompensation { get; set; }
        public string AcIsRefund { get; set; }
        public double AnRebateMoveError { get; set; }
        public int AnPosterminalTransType { get; set; }
        public string AcPosterminalTransStatus { get; set; }
        public int? AnTerminalId { get; set; }
        /// <summary>
        /// AcOrderKey and AnMoveQid are plain values with no navigation; only AcKey and AcPayMethod
        /// resolve to related objects.
        /// </summary>
        public string AcOrderKey { get; set; }
        public int AnMoveQid { get; set; }
        /// <summary>
        /// AbTip is a non-nullable bool, so a new instance reads false until it is set.
        /// </summary>
        public bool AbTip { get; set; }
        public int? AnTerminalQid { get; set; }
    }
}
