/*
 * Holds per-worker rows with a date, a fee, a period count, a next date and an Occupation
 * navigation of type THrSetOccup. AnFee is a double and AnPeriodical is an int, both non-nullable,
 * so a fresh row reports 0 for each rather than null.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnFuncKnow
{
    public string AcWorker { get; set; } = null!;

    public int AnId { get; set; }

    public string? AcFuncKnow { get; set; }

    public string? AcPassedTest { get; set; }

    public DateTime? AdDate { get; set; }

    public double AnFee { get; set; }

    public string? AcDuration { get; set; }

    public int AnPeriodical { get; set; }

    /// <summary>
    /// AdNextIDate is stored on its own, and nothing in this class derives it from AdDate and
    /// AnPeriodical, so changing one means updating the other.
    /// </summary>
    public DateTime? AdNextIDate { get; set; }

    public string? AcPerformer { get; set; }

    public string? AcOccup { get; set; }

    public int? AnUserIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public string? AcUnit { get; set; }

    public string? AcDescr { get; set; }

    public string? AcRating { get; set; }

    public string? AcUrl { get; set; }

    public string? AcType { get; set; }

    public int AnQId { get; set; }

    public string? AcCarriedOut { get; set; }

    /// <summary>
    /// Occupation is virtual, so a derived type can override it, and it carries no ForeignKey
    /// attribute.
    /// </summary>
    public virtual THrSetOccup? Occupation { get; set; }
}
