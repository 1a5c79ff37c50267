/*
 * Holds per-worker rows whose only non-nullable members are AcWorker, AnId and AnQid. The rest are
 * optional strings and dates with no rule between them, so AdDateValid may come before
 * AdDateIssue.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnAddDoc
{
    public string AcWorker { get; set; } = null!;

    /// <summary>
    /// AnId and AnQid both read 0 on a new instance.
    /// </summary>
    public int AnId { get; set; }

    public string? AcType { get; set; }

    public string? AcActive { get; set; }

    public string? AcNumber { get; set; }

    public string? AcSerialNo { get; set; }

    public string? AcIssuer { get; set; }

    public string? AcCityIssue { get; set; }

    public DateTime? AdDateIssue { get; set; }

    public DateTime? AdDateValid { get; set; }

    public string? AcCategory { get; set; }

    public string? AcNote { get; set; }

    public int? AnUserIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public string? AcInsuredNo { get; set; }

    public int AnQid { get; set; }
}
