/*
 * Holds one dated excise entry for a tariff: percent, value, quantity and unit, currency and
 * accounts, with an optional rate. It links to THeSetDuty through AcSetOfTax, in the same way
 * THeMoveItemExciseOut does.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetCustTariffSaleEx
    {
        public string AcCustTariff { get; set; }
        public string AcSetOfTax { get; set; }
        public decimal AnExcisePercent { get; set; }
        public decimal AnExciseValue { get; set; }
        /// <summary>
        /// AdDate is required while AdDateTo is nullable, so a row can have a start date and no end
        /// date.
        /// </summary>
        public DateTime AdDate { get; set; }
        public decimal AnQty { get; set; }
        public string AcUm { get; set; }
        public string AcBaseType { get; set; }
        public string AcCurrency { get; set; }
        public string AcAcctEdchaInvoInCr { get; set; }
        public string AcAcctEdchaInvoOutCr { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int AnQid { get; set; }
        public DateTime? AdDateTo { get; set; }
        public decimal? AnRate { get; set; }

        /// <summary>
        /// The attribute makes AcSetOfTax the key property, so the duty loaded is the one whose key
        /// equals AcSetOfTax.
        /// </summary>
        [ForeignKey("AcSetOfTax")]
        public THeSetDuty AcSetOfTaxNavigation { get; set; }
    }
}
