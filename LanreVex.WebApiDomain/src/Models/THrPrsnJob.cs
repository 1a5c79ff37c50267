/*
 * Holds per-worker rows whose property names use lower camel case, unlike most sibling classes, so
 * mapping or serialization by exact name must match this casing. acInsertedFrom, acWorker, acDept
 * and acOccup are required strings that start null behind the null-forgiving operator and must be
 * set. anQId and anId start at 0.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnJob
{
    public string acInsertedFrom { get; set; } = null!;

    public int anQId { get; set; }

    public string acWorker { get; set; } = null!;

    public int anId { get; set; }

    public string acDept { get; set; } = null!;

    public string? acJob { get; set; }

    public string? acActualEducation { get; set; }

    public DateTime? adDate { get; set; }

    public string acOccup { get; set; } = null!;

    public string? acCostDrv { get; set; }

    public string? acLeader { get; set; }

    public string? acActive { get; set; }

    public DateTime? adDateEnd { get; set; }

    public DateTime? adTimeIns { get; set; }

    public DateTime? adTimeChg { get; set; }

    public int? anUserIns { get; set; }

    public int? anUserChg { get; set; }

    public string? acBeneLos { get; set; }

    public string? acBeneLOSInc { get; set; }

    public string? acEmploymentType { get; set; }

    /// <summary>
    /// A double here, whereas THrPrsn keeps AnWorkingHours as a byte. A value such as 7.5 fits this
    /// field but would need rounding to go into the byte.
    /// </summary>
    public double anWorkingHours { get; set; }

    public string? acShiftType { get; set; }
    
    public string? acOccupSKP { get; set; }

    public string? acProfEduc { get; set; }

    public DateTime? adEmployedTo { get; set; }

    public string? acWorkingSaturday { get; set; }

    public string? acWorkingSunday { get; set; }
}
