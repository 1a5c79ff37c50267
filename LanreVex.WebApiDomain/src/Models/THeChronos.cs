/*
 * Holds one activity entry per AnId. It records a subject, a type, a description, whether the
 * activity is solved and when, a next-call date and an optional calendar link, plus audit fields.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THeChronos
{

    public int AnId { get; set; }

    public int? AnUserId { get; set; }

    /// <summary>
    /// AdBegin is non-nullable, while AdTime is nullable and AcTime keeps a separate string form.
    /// </summary>
    public DateTime AdBegin { get; set; }

    public string? AcSubject { get; set; }

    public string? AcType { get; set; }

    public string? AcSetOf { get; set; }

    public string? AcDescr { get; set; }

    public DateTime? AdTime { get; set; }

    public string? AcTime { get; set; }

    /// <summary>
    /// AcDept and AcCostDrv use null!, so they are treated as required strings yet hold null until
    /// set.
    /// </summary>
    public string AcDept { get; set; } = null!;

    public string AcCostDrv { get; set; } = null!;

    public string? AcSolved { get; set; }

    public DateTime? AdDateOfSolution { get; set; }

    public int? AnCallId { get; set; }

    public string? AcContactPrsn { get; set; }

    public int? AnWithCont { get; set; }

    public string? AcWhoSub { get; set; }

    public int? AnWhoCont { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public string? AcNote { get; set; }

    public DateTime? AdNextCall { get; set; }

    public int AnQid { get; set; }

    public int? AnCalendarQId { get; set; }
}
