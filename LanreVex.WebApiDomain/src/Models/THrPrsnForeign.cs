/*
 * Holds a worker's work-permit, visa and residence-visa fields as a separate row, whose Worker
 * navigation is tied to THrPrsn through AcWorker. Many of these properties share names and types
 * with members of THrPrsn, but nothing here copies values between the two, so each keeps its own.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnForeign
{
    public string AcWorker { get; set; } = null!;

    public string? AcWorkPermitNo { get; set; }

    public string? AcWorkPerIssu { get; set; }

    public string? AcWorkPerToUnLtd { get; set; }
    
    public string? AcForeignTaxDeduct { get; set; }

    public DateTime? AdWorkPerTo { get; set; }

    public DateTime? AdVisaTo { get; set; }

    public int? AnUserIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public DateTime? AdWorkPerFrom { get; set; }

    public string? AcWorkPermitType { get; set; }

    public string? AcWorkPermitName { get; set; }

    public int AnQid { get; set; }

    public string? AcForeignsCode { get; set; }

    public string? AcResidVisaNum { get; set; }

    public string? AcResidVisaIssuer { get; set; }

    public DateTime? AdResidVisaFrom { get; set; }

    public string? AcNote { get; set; }

    /// <summary>
    /// Worker is declared non-nullable but starts null behind the null-forgiving operator. It holds
    /// a value only once assigned, so reading it on a fresh instance gives null.
    /// </summary>
    [ForeignKey("AcWorker")]
    public THrPrsn Worker { get; set; } = null!;
}
