/*
 * Holds per-worker rows with an exam date, an optional int AnPeriodical and a separately stored
 * AdMedExamNext. Nothing in the class derives the next date from the other two, so the caller must
 * keep all three in step. Unlike most sibling classes, it has no AnQid member.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnMedExam
{
    public string AcWorker { get; set; } = null!;

    public int AnId { get; set; }

    public int? AnUserIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public string? AcPerformer { get; set; }

    public string? AcMedExamType { get; set; }

    public DateTime? AdMedExamDate { get; set; }

    public string? AcMedExamResult { get; set; }

    public int? AnPeriodical { get; set; }

    public DateTime? AdMedExamNext { get; set; }

    public string? AcJob { get; set; }

    public string? AcDept { get; set; }

    public string? AcDecree { get; set; }

    public string? AcResponsable { get; set; }

    public string? AcPassed { get; set; }

    public string? AcMedExamNotes { get; set; }

    public string? AcNote { get; set; }

    public string? AcSugMeasure { get; set; }
}
