/*
 * Settings row holding production and test URLs, each with a portal variant, audit stamps and
 * assorted options. Most options are strings rather than booleans, so the values they accept are
 * decided wherever they are read.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaSetParam2
    {
        public int AnQid { get; set; }

        public string AcUrlvatsiprod { get; set; }

        public string AcUrlvatsitest { get; set; }

        public string AcUrlvatsiprodPortal { get; set; }

        public string AcUrlvatsitestPortal { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }

        public string AcVatinDateDocDb { get; set; }

        public string AcDocTypeFiscalisation { get; set; }

        /// <summary>
        /// Nullable; stays null when no default date is stored.
        /// </summary>
        public DateTime? AdDefaultDuplicateDate { get; set; }

        public string AcOrderItemUseTempTbl { get; set; }

        public string AcAdvancePaymentMsg { get; set; }

        public string AcFillRefNo { get; set; }

        public string AcFiscaliseTip { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as zero rather than absent.
        /// </summary>
        public decimal AnMaxCashPayment { get; set; }
    }
}
