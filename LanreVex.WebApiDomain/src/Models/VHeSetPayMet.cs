/*
 * Describes one payment-method row: account strings for debit and credit postings, bank and
 * commission values, slip layout, fiscal codes, images and status flags. The class only carries
 * data; most flags are strings, and AbDisableForReversal is a nullable bool.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeSetPayMet
    {
        public string AcPayMethod { get; set; }
        public string AcName { get; set; }
        public string AcSetOf { get; set; }
        public string AcAcctInvoInDb { get; set; }
        public string AcAcctInvoInCr { get; set; }
        public string AcAcctInvoOutDb { get; set; }
        public string AcAcctInvoOutCr { get; set; }
        public string AcBank { get; set; }
        /// <summary>
        /// AnCommission and AnCommissionFix are separate non-nullable decimals defaulting to 0;
        /// nothing here combines them.
        /// </summary>
        public decimal AnCommission { get; set; }
        public string AcAcctCommis { get; set; }
        public string AcSlipType { get; set; }
        public decimal AnSlipMaxAmount { get; set; }
        /// <summary>
        /// The slip position is held as two ints, both 0 when unset.
        /// </summary>
        public int AnSlipRow { get; set; }
        public int AnSlipCol { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcAtactive { get; set; }
        public string Acaccountclaim { get; set; }
        public string Acaccountoblig { get; set; }
        public string AcPayOrderTyp { get; set; }
        /// <summary>
        /// Raw image bytes held as a byte array, which stays null when the row has none; AcIcon
        /// below works the same way.
        /// </summary>
        public byte[] AcTouchPicture { get; set; }
        public string AcFiscalCode { get; set; }
        public string AcFiscalGroup { get; set; }
        public string AcFiscalGroupMn { get; set; }
        public decimal AnCommissionFix { get; set; }
        public string AcPaymentType { get; set; }
        public string AcIsPosTerminal { get; set; }
        public string AcDirectCommissionPosting { get; set; }
        public string AcIsOPAPayment { get; set; }
        /// <summary>
        /// A nullable bool has three states: true, false, and null when the source gives no value.
        /// </summary>
        public bool? AbDisableForReversal { get; set; }
        public string AcActive { get; set; }
        public byte[] AcIcon { get; set; }

    }
}
