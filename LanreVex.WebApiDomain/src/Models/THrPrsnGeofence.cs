/*
 * Holds per-worker rows naming an AcLocation, an AcActive string and a nullable AdDateFrom to
 * AdDateTo window. AnQid and AnId are non-nullable ints that start at 0.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnGeofence
{
    public int AnQid { get; set; }

    public string AcWorker { get; set; } = null!;

    public string? AcLocation { get; set; }

    public string? AcActive { get; set; }

    public DateTime? AdDateFrom { get; set; }

    public DateTime? AdDateTo { get; set; }

    public string? AcNote { get; set; }

    public int AnId { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }
}
