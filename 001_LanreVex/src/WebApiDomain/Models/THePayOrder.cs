/*
 * Writable payment-order record: one AnAmount in a currency, with debtor and creditor names,
 * accounts and purpose each split over three text slots, reference and control codes, dates,
 * status fields and audit columns. It has no navigations and no logic; its only attribute is the
 * identity marker on AnQId. VHePayOrder mirrors most of these columns, but several types and
 * spellings differ, so copying between the two must be done field by field.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THePayOrder
    {
        public string AcKey { get; set; }
        public string AcDocType { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcType { get; set; }
        public string AcStatus { get; set; }
        public string AcSubject { get; set; }
        /// <summary>
        /// AnSubjAcct is a non-null int here but int? in VHePayOrder, so a null there must be given
        /// a value before it is stored here.
        /// </summary>
        public int AnSubjAcct { get; set; }
        public DateTime? AdDateDue { get; set; }
        public string AcBankBranch { get; set; }
        /// <summary>
        /// Each of these groups has slots 1, 2 and 3 stored separately; nothing in this class joins
        /// or checks them.
        /// </summary>
        public string AcDebitor1 { get; set; }
        public string AcDebitor2 { get; set; }
        public string AcDebitor3 { get; set; }
        public string AcDebtorAcct1 { get; set; }
        public string AcDebtorAcct2 { get; set; }
        public string AcDebtorAcct3 { get; set; }
        public string AcPayPurpose1 { get; set; }
        public string AcPayPurpose2 { get; set; }
        public string AcPayPurpose3 { get; set; }
        public string AcCreditor1 { get; set; }
        public string AcCreditor2 { get; set; }
        public string AcCreditor3 { get; set; }
        public string AcCreditorAcct1 { get; set; }
        public string AcCreditorAcct2 { get; set; }
        public string AcCreditorAcct3 { get; set; }
        public string AcCode1 { get; set; }
        public string AcCode2 { get; set; }
        public string AcCode3 { get; set; }
        /// <summary>
        /// AnAmount is a non-null decimal and reads 0 until set.
        /// </summary>
        public decimal AnAmount { get; set; }
        public string AcPlaceDate { get; set; }
        public string AcLnkKey { get; set; }
        public string AcPriority { get; set; }
        public DateTime? AdDateOfAppr { get; set; }
        public DateTime? AdDateStart { get; set; }
        public DateTime? AdDateEnd { get; set; }
        public string AcLinkDoc { get; set; }
        public string AcRegNo { get; set; }
        public string AcSetOfIncome { get; set; }
        public string AcMunicipCode { get; set; }
        public string AcLnkKeySetOff { get; set; }
        public string AcCurrency { get; set; }
        public int? AnBankNo { get; set; }
        public string AcGrouped { get; set; }
        /// <summary>
        /// AcOldStatus sits beside AcStatus and has no counterpart in VHePayOrder.
        /// </summary>
        public string AcOldStatus { get; set; }
        public string AcExistsNote { get; set; }
        public string AcNote { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcLinkDocTrans { get; set; }
        public string AcTypeOfPayOrd { get; set; }
        public string AcInputAccount { get; set; }
        public string AcBudgetUserAccount { get; set; }
        public string AcInputCode { get; set; }
        public string AcWay { get; set; }
        public string AcReferenceDebt { get; set; }
        public string AcReferenceCred { get; set; }
        public string AcRefControlDebt { get; set; }
        public string AcRefControlCred { get; set; }
        public string AcUpnRFCode { get; set; }
        /// <summary>
        /// Entity Framework expects the database to assign AnQId when the row is inserted and reads
        /// the value back after saving, so leave it at 0 on new records.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int AnQId { get; set; }
        public string AcPrsnIncome { get; set; }
        public string AcMethodOfExecution { get; set; }
        public string AcUJPDocID { get; set; }
        public string AcCreditorAcct3Orig { get; set; }
    }
}
