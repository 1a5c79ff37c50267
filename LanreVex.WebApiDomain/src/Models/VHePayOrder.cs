/*
 * Represents one payment order row with debtor and creditor details, purposes, codes and the
 * amount, plus links, dates and audit fields. Debtor, creditor, account, purpose and code data
 * each come as three numbered string parts, and AcPayPurpose123 is a separate single string. Only
 * AcKey and AnAmount are non-nullable; every other member can be null.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class VHePayOrder
{
    /// <summary>
    /// null! suppresses the nullable warning for AcKey, the one required string, but it stays null
    /// until assigned.
    /// </summary>
    public string AcKey { get; set; } = null!;

    public string? AcDocType { get; set; }

    public DateTime? AdDate { get; set; }

    public string? AcType { get; set; }

    public string? AcStatus { get; set; }

    public string? AcSubject { get; set; }

    public int? AnSubjAcct { get; set; }

    public DateTime? AdDateDue { get; set; }

    public string? AcBankBranch { get; set; }

    public string? AcDebitor1 { get; set; }

    public string? AcDebitor2 { get; set; }

    public string? AcDebitor3 { get; set; }

    public string? AcDebtorAcct1 { get; set; }

    public string? AcDebtorAcct2 { get; set; }

    public string? AcDebtorAcct3 { get; set; }

    public string? AcPayPurpose1 { get; set; }

    public string? AcPayPurpose2 { get; set; }

    public string? AcPayPurpose3 { get; set; }

    public string? AcCreditor1 { get; set; }

    public string? AcCreditor2 { get; set; }

    public string? AcCreditor3 { get; set; }

    public string? AcCreditorAcct1 { get; set; }

    public string? AcCreditorAcct2 { get; set; }

    public string? AcCreditorAcct3 { get; set; }

    public string? AcCode1 { get; set; }

    public string? AcCode2 { get; set; }

    public string? AcCode3 { get; set; }

    /// <summary>
    /// AnAmount is a decimal that defaults to 0, so an unset order reads as a zero amount rather
    /// than a missing one.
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

    public string? AcSetofIncome { get; set; }

    public string? AcMunicipCode { get; set; }

    public string? AcLnkKeySetOff { get; set; }

    public string? AcCurrency { get; set; }

    public string? AcNote { get; set; }

    public string? AcExistsNote { get; set; }

    public int? AnBankNo { get; set; }

    public string? AcGrouped { get; set; }

    public string? AcLinkDocTrans { get; set; }

    public string? AcPayPurpose123 { get; set; }


    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    public string? AcTypeOfPayOrd { get; set; }

    public string? AcKeyView { get; set; }

    public string? AcLnkKeyView { get; set; }

    public string? AcInputAccount { get; set; }

    public string? AcBudgetUserAccount { get; set; }

    public string? AcInputCode { get; set; }

    public string? AcWay { get; set; }

    /// <summary>
    /// The control and reference values are kept per side in separate members, AcRefControlDebt and
    /// AcRefControlCred, then AcReferenceDebt and AcReferenceCred.
    /// </summary>
    public string? AcRefControlDebt { get; set; }

    public string? AcRefControlCred { get; set; }

    public string? AcReferenceDebt { get; set; }

    public string? AcReferenceCred { get; set; }

    public string? AcName2 { get; set; }

    public string? AcName3 { get; set; }

    public string? AcUpnRFCode { get; set; }

    public string? AcPrsnIncome { get; set; }

    public string? AcMethodOfExecution { get; set; }

    public string? AcUJPDocID { get; set; }
    public int? AnQIdGDPRLogS { get; set; }

    /// <summary>
    /// AcCreditorAcct3Orig sits beside AcCreditorAcct3 as a separate member, so the two can hold
    /// different values.
    /// </summary>
    public string? AcCreditorAcct3Orig { get; set; }

}
