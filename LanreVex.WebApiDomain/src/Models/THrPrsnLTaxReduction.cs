/*
 * Holds per-worker rows dated by AdDate, a non-nullable DateTime that reads DateTime.MinValue
 * until set. AcPeriodFrom and AcPeriodTo are strings, and AnFactor, AnFactorPrsn, AnPercent and
 * AnReduValue are independent nullable decimals with no rule linking them.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnLTaxReduction
{
    public string AcWorker { get; set; } = null!;

    public DateTime AdDate { get; set; }

    public decimal? AnFactor { get; set; }

    public int? AnUserIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public string? AcIdIp { get; set; }

    public string? AcNote { get; set; }

    public string? AcTypeTaxReduction { get; set; }

    public string? AcIsSpecReduction { get; set; }

    public string? AcIsMoved { get; set; }

    public int AnQid { get; set; }

    public string? AcPeriodFrom { get; set; }

    public string? AcPeriodTo { get; set; }

    public decimal? AnPercent { get; set; }

    public decimal? AnReduValue { get; set; }

    public decimal? AnFactorPrsn { get; set; }
}
