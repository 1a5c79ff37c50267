/*
 * Holds per-worker rows that pair code and text fields, such as AcDisabilityCode with AcDisability
 * and AcPhysicalMalfunctionCode with AcPhysicalMalfunction, alongside several event and decision
 * dates. Each pair is stored as two separate strings, so nothing keeps a code and its text
 * consistent, and a caller changing one must set the other.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnHealth
{
    public string AcWorker { get; set; } = null!;

    public int AnId { get; set; }

    public int? AnUserIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public string? AcDisabilityCode { get; set; }

    public string? AcDisability { get; set; }

    public string? AcCreatonCause { get; set; }

    public DateTime? AdCreatonDate { get; set; }

    public string? AcPhysicalMalfunction { get; set; }

    public string? AcPhysicalMalfunctionCode { get; set; }

    public DateTime? AdInjuryCreatonDate { get; set; }

    public string? AcDecision { get; set; }

    public DateTime? AdDateDecision { get; set; }

    public string? AcDescr { get; set; }

    public string? AcDiseaseCode { get; set; }

    public string? AcFoundation { get; set; }

    public string? AcResidualAbilityWork { get; set; }

    public int AnQid { get; set; }

    public string? AcPhysicalMalfunctHelpService { get; set; }
}
