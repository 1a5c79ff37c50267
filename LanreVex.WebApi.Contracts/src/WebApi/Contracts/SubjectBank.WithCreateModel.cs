/*
 * Two shapes for a subject's bank account. SubjectBank is the full record: account numbers, bank
 * and unit, IBAN parts, UPN reference, payment-order settings, usage period, budget and input
 * accounts, file path and audit fields. SubjectBankCreateModel is the smaller set supplied when an
 * account is created.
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
        /// The audit fields for user and time are nullable, so a record may carry no change or
        /// insert information.
        /// </summary>
        public int? AnUserChg { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public DateTime? AdTimeIns { get; set; }
        public string AcBnkAcctNo1 { get; set; }
        public string AcBnkAcctNo23 { get; set; }
        public string AcNote { get; set; }
        /// <summary>
        /// These flags are bools even though they share the Ac prefix used by the string fields.
        /// </summary>
        public bool AcDefault { get; set; }
        public bool AcActive { get; set; }
        public string AcBankUnit { get; set; }
        public string AcBnkAcctParty { get; set; }
        /// <summary>
        /// Nullable, so a missing percentage stays null rather than reading as zero.
        /// </summary>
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
        /// Non-nullable, so an absent payment-order limit reads as zero.
        /// </summary>
        public decimal AnPayOrdLimit { get; set; }
        public string AcPeriodFrom { get; set; }
        public string AcPeriodTo { get; set; }
        public string AcInputAccount { get; set; }
        public string AcBudgetUserAccount { get; set; }
        public string AcInputCode { get; set; }
        public string AcInclIbanprfx { get; set; }
        public string AcIbanPrefix { get; set; }
        public string AcIban { get; set; }
        
    }

    /// <summary>
    /// Subset of SubjectBank. It has no AnQid, audit fields, IBAN parts, percentage, bank unit or
    /// payment-order settings, so those take their defaults if this model is mapped to a full
    /// record.
    /// </summary>
    public class SubjectBankCreateModel
    {
        public string AcSubject { get; set; }
        public string AcType { get; set; }
        /// <summary>
        /// Non-nullable int, so it reads zero when the caller does not supply it.
        /// </summary>
        public int AnNo { get; set; }
        public string AcBank { get; set; }
        public string AcBnkAcctNo1 { get; set; }
        public string AcBnkAcctNo2 { get; set; }
        public string AcBnkAcctNo3 { get; set; }
        public string AcBnkAcctNo23 { get; set; }
        public string AcNote { get; set; }
        public bool AcDefault { get; set; }
        public bool AcActive { get; set; }
        public bool AcBlocked { get; set; }
        public string AcUpnreference { get; set; }
        public string AcUpnRfcode { get; set; }
    }
}
