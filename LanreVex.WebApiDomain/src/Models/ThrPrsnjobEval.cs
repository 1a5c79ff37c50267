/*
 * Holds per-worker rows tagged by anjobID and acPeriod, with acWorker, acPeriod and acStatus
 * required. ThrPrsnjobEvalPos carries the same acWorker, anjobID and acPeriod fields, but nothing
 * in either class links the two.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class ThrPrsnjobEval
{
    public int anQId { get; set; }
    public string acWorker { get; set; } = null!;

    public string acPeriod { get; set; } = null!;

    public decimal? anRevalue { get; set; }

    public string? acAppraiser { get; set; }

    public string? acDescription { get; set; }

    public string acStatus { get; set; } = null!;

    public int anjobID { get; set; }
    public int? anUserChg { get; set; }

    public DateTime? adTimeChg { get; set; }

    public int? anPeriodical { get; set; }

    public string? acPeriodTo { get; set; }
}
