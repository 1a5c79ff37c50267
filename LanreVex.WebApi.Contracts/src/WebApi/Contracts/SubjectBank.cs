/*
 * Describes a subject's bank account. It holds the bank and account number parts, IBAN parts, a
 * note, and default, active and blocked flags. It also holds payment order settings, reference
 * codes, a path and file name, a limit, period bounds, and user and time fields for insert and
 * change.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class SubjectBank
    {
        public string AcSubject { get; set; }
        public string AcType { get; set; }
        public int AnNo { get; set; }
        public string AcBank { get; set; }
        public string AcBnkAcctNo2 { get; set; }
        public string AcBnkAcctNo3 { get; set; }
        /// <summary>
        /// The insert and change user ids and times are nullable.
        /// </summary>
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        /// <summary>
        /// The account number is spread over AcBnkAcctNo1, 2, 3 and 23; nothing here joins them.
        /// </summary>
        public string AcBnkAcctNo1 { get; set; }
        public string AcBnkAcctNo23 { get; set; }
        public string AcNote { get; set; }
        public bool AcDefault { get; set; }
        public bool AcActive { get; set; }
        public string AcBankUnit { get; set; }
        public string AcBnkAcctParty { get; set; }
        public decimal? AnPercent { get; set; }
        public bool AcBlocked { get; set; }
        public string AcCreatePayOrdHr { get; set; }
        public int? AnBnkAcctNoHr { get; set; }
        public string AcPaymentTypeHr { get; set; }
        public string AcUpnreference { get; set; }
        public string AcUpnRfcode { get; set; }
        public int AnQid { get; set; }
        public string AcUseInFlow { get; set; }
        public string AcPath { get; set; }
        public string AcFileName { get; set; }
        /// <summary>
        /// AnPayOrdLimit is a non-nullable decimal, so unset means 0, unlike the nullable
        /// AnPercent.
        /// </summary>
        public decimal AnPayOrdLimit { get; set; }
        /// <summary>
        /// The period bounds are strings, not dates.
        /// </summary>
        public string AcPeriodFrom { get; set; }
        public string AcPeriodTo { get; set; }
        public string AcInputAccount { get; set; }
        public string AcBudgetUserAccount { get; set; }
        public string AcInputCode { get; set; }
        public string AcInclIbanprfx { get; set; }
        public string AcIbanPrefix { get; set; }
        public string AcIban { get; set; }
    }
}
