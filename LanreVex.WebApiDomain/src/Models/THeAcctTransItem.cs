/*
 * Represents one line of an accounting transaction. It holds an account, a subject, debit and
 * credit amounts in both home and foreign currency, document and link references, and audit
 * fields. The class is partial, so other declarations can add members.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THeAcctTransItem
{
    /// <summary>
    /// null! only suppresses the nullable warning; AcKey is still null on a new instance until
    /// assigned.
    /// </summary>
    public string AcKey { get; set; } = null!;

    public int AnNo { get; set; }

    public string? AcAcct { get; set; }

    public string? AcSubject { get; set; }

    public decimal AnDebit { get; set; }

    public decimal AnCredit { get; set; }

    public string? AcDoc { get; set; }

    /// <summary>
    /// AdDateDoc is a required DateTime, while the due, VAT and audit dates are nullable.
    /// </summary>
    public DateTime AdDateDoc { get; set; }

    public string? AcLinkDoc { get; set; }

    public DateTime? AdDateDue { get; set; }

    public string? AcLnkKey { get; set; }

    public string? AcCurrency { get; set; }

    /// <summary>
    /// AnFxrate, AnValDebit and AnValCredit are non-nullable decimals, so lines without a foreign
    /// currency still carry 0 here unless set.
    /// </summary>
    public decimal AnFxrate { get; set; }

    public decimal AnValDebit { get; set; }

    public decimal AnValCredit { get; set; }

    public string? AcDept { get; set; }

    public string? AcNote { get; set; }

    public string? AcVatpayed { get; set; }

    public string? AcContraAcct { get; set; }

    public string? AcForeignDoc { get; set; }

    public DateTime? AdDateVat { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    public string? AcCostDrv { get; set; }

    public int AnOrgNo { get; set; }

    public string? AcKeyCloseAcctTrans { get; set; }

    public int? AnEventTypeId { get; set; }

    public int AnStatus { get; set; }

    public int AnQid { get; set; }

    public string? AcAutoPosting { get; set; }

    public string? AcKeyView { get; set; }
}
