/*
 * Describes one status of a document type, linked to TPaSetDocType through AcDocType, with its
 * name, several setting strings, and debit and credit account codes.
 */
using System;

using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public class TPaSetDocTypeStat
{
    public string AcDocType { get; set; }

    [ForeignKey(nameof(AcDocType))]
    public TPaSetDocType AcDocTypeNavigation { get; set; } = null!;

    public string AcStatus { get; set; }

    public string AcName { get; set; }

    /// <summary>
    /// The initializer uses the null-forgiving operator, which only suppresses warnings, so this
    /// reads null until assigned.
    /// </summary>
    public string AcFreeStock { get; set; } = null!;

    public string AcLimitControl { get; set; }

    public string AcIsIssueAllowdOpenBills { get; set; }

    public string AcFinished { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    public int? AnUserIns { get; set; }

    public int AnQid { get; set; }

    public string AcAcctDebit { get; set; }

    public string AcAcctCredit { get; set; }

    public string AcVerified { get; set; }
}
