/*
 * Describes one payment order row: debtor and creditor names and accounts, purpose and code lines,
 * amount, dates, references and insert and change stamps. The class holds no logic. Only AnQId is
 * marked as database generated, so every other value is written as the caller sets it.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;

    public partial class THePayOrder
    {
        /// <summary>
        /// null! makes AcKey start as null even though it is declared non-null, so it stays null
        /// until a caller assigns it.
        /// </summary>
        public string AcKey { get; set; } = null!;
        public string AcDocType { get; set; }
        public DateTime? AdDate { get; set; } = null!;
        public string AcType { get; set; }
        public string AcStatus { get; set; }
        public string AcSubject { get; set; } = null!;
        /// <summary>
        /// The explicit 0 matches the int default and is the value saved unless a caller sets
        /// another.
        /// </summary>
        public int AnSubjAcct { get; set; } = 0;
        public DateTime? AdDateDue { get; set; }
        public string? AcBankBranch { get; set; }
        /// <summary>
        /// The debtor, creditor, account, purpose and code fields are grouped by the suffixes 1 to
        /// 3. Only AcDebitor1, AcDebtorAcct1, AcDebtorAcct2, AcCreditor1 and AcCreditorAcct1 are
        /// declared without a question mark.
        /// </summary>
        public string AcDebitor1 { get; set; }
        public string? AcDebitor2 { get; set; }
        public string? AcDebitor3 { get; set; }
        public string AcDebtorAcct1 { get; set; }
        public string AcDebtorAcct2 { get; set; }
        public string? AcDebtorAcct3 { get; set; }
        public string? AcPayPurpose1 { get; set; }
        public string? AcPayPurpose2 { get; set; }
        public string? AcPayPurpose3 { get; set; }
        public string AcCreditor1 { get; set; }
        public string? AcCreditor2 { get; set; }
        public string? AcCreditor3 { get; set; }
        public string AcCreditorAcct1 { get; set; } = null!;
        public string? AcCreditorAcct2 { get; set; }
        public string? AcCreditorAcct3 { get; set; }
        public string? AcCode1 { get; set; }
        public string? AcCode2 { get; set; }
        public string? AcCode3 { get; set; }
        /// <summary>
        /// AnAmount is a non-nullable decimal, so an unset amount reads as 0 rather than null.
        /// </summary>
        public decimal AnAmount { get; set; }
        public string? AcPlaceDate { get; set; }
        public string? AcLnkKey { get; set; }
        public string? AcPriority { get; set; }
        public DateTime? AdDateOfAppr { get; set; }
        public DateTime? AdDateStart { get; set; }
        public DateTime? AdDateEnd { get; set; }
        public string? AcLinkDoc { get; set; }
        public string? AcRegNo { get; set; }
        public string AcSetOfIncome { get; set; } = null!;
        public string? AcMunicipCode { get; set; }
        public string? AcLnkKeySetOff { get; set; }
        public string? AcCurrency { get; set; }
        public int? AnBankNo { get; set; }
        public string? AcGrouped { get; set; }
        public string? AcOldStatus { get; set; }
        public string? AcExistsNote { get; set; }
        public string? AcNote { get; set; }
        /// <summary>
        /// Each insert and change stamp pairs a time with a user number. Nothing in this class
        /// fills them.
        /// </summary>
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string? AcLinkDocTrans { get; set; }
        public string? AcTypeOfPayOrd { get; set; }
        public string? AcInputAccount { get; set; }
        public string? AcBudgetUserAccount { get; set; }
        public string AcInputCode { get; set; } = null!;
        public string AcWay { get; set; } = null!;
        public string? AcReferenceDebt { get; set; }
        public string? AcReferenceCred { get; set; }
        public string? AcRefControlDebt { get; set; }
        public string? AcRefControlCred { get; set; }
        public string? AcUpnRFCode { get; set; }

        /// <summary>
        /// The database assigns AnQId when the row is inserted, and EF Core reads the value back
        /// after saving. New objects carry 0 until then.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int AnQId { get; set; }
        public string? AcPrsnIncome { get; set; }
        public string? AcMethodOfExecution { get; set; }
        public string? AcUJPDocID { get; set; }

        /// <summary>
        /// Sits beside AcCreditorAcct3 with the same type; nothing here copies one into the other.
        /// </summary>
        public string? AcCreditorAcct3Orig { get; set; }


    }
}
