/*
 * Holds per-worker rows that share acWorker, anjobID and acPeriod with ThrPrsnjobEval. Here
 * anRevalue is a non-nullable decimal that reads 0 on a fresh row, while ThrPrsnjobEval keeps it
 * nullable, so copying a value across needs a rule for null.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class ThrPrsnjobEvalPos
{
    public int anQId { get; set; }

    public string acWorker { get; set; } = null!;

    public int anjobID { get; set; }

    public string acPeriod { get; set; }

    public string acSetEval { get; set; } = null!;

    public string acType { get; set; } = null!;

    public string acSetEval2 { get; set; }

    public string acType2 { get; set; }

    public decimal? anPonder { get; set; }

    public string? acDescription { get; set; }

    public string? acAppraiser { get; set; }

    public string? acDescApp { get; set; }

    public decimal? anPoints { get; set; }

    public int? anUserChg { get; set; }

    public DateTime? adTimeChg { get; set; }

    public int? anIntId { get; set; }

    public int? anParId { get; set; }
    public decimal anRevalue { get; set; }
}
