/*
 * Holds per-worker rows whose period bounds, AcPeriodStart and AcPeriodEnd, are strings rather
 * than dates, so any ordering or overlap test depends on their text format. AcWorker must be
 * assigned, and AnQid starts at 0.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnDisability
{
    public string AcWorker { get; set; } = null!;

    public string? AcPeriodStart { get; set; }

    public string? AcPeriodEnd { get; set; }

    public string? AcDisableQuota { get; set; }

    public string? AcDisabilityType { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public decimal? AnMemberIncome { get; set; }

    public decimal? AnPercentMaintenance { get; set; }

    public int AnQid { get; set; }
}
