/*
 * Holds per-worker rows with begin and end dates, a required AcLOSType string and an int AnStatus
 * that starts at 0 rather than null. Nothing here checks that AdEnd comes after AdBegin.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnEmplRec
{
    public string AcWorker { get; set; } = null!;

    public int AnId { get; set; }

    /// <summary>
    /// Spelled AnQId here, while several sibling classes use AnQid, so code that maps by exact
    /// property name must use this spelling.
    /// </summary>
    public int AnQId { get; set; }

    public DateTime? AdBegin { get; set; }

    public DateTime? AdEnd { get; set; }

    public DateTime? AdTrialPeriodEnd { get; set; }

    public string AcLOSType { get; set; } = null!;

    public string? AcLOS { get; set; }

    public string? AcNote { get; set; }

    public int AnStatus { get; set; }

    public string? AcTrialPeriod { get; set; }

    public string? AcCounts { get; set; }

    public string? AcVacation { get; set; }

    public string? AcJubilee { get; set; }

    public string? AcBeneLOS { get; set; }

    public string? AcBeneLOSInc { get; set; }

    public string? AcEntranceCause { get; set; }

    public string? AcCeaseCause { get; set; }
}
