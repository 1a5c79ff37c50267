using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnEduc
{
    /// <summary>
    /// Holds per-worker rows with non-nullable AcWorker, AnId and AnQid, plus optional strings and
    /// one optional date. AcWorker starts null behind the null-forgiving operator and must be set,
    /// while the two ints start at 0.
    /// </summary>
    public string AcWorker { get; set; } = null!;

    public int AnId { get; set; }

    public string? AcFinishedSchool { get; set; }

    public DateTime? AdDateFinished { get; set; }

    public string? AcPerformer { get; set; }

    public string? AcSchoolEducation { get; set; }

    public string? AcProfEduc { get; set; }

    public string? AcProfQual { get; set; }

    public string? AcNote { get; set; }

    public string? AcOccup { get; set; }

    public string? AcCodeP { get; set; }

    public string? AcCodeSrv { get; set; }

    public int AnQid { get; set; }
}
