/*
 * Holds per-worker rows combining an address, contact fields, an int anType, an acActive string,
 * an optional temporary window from adTempRezDateFrom to adTempRezDateTo, and optional
 * coordinates. acWorker must be assigned, while anId and anQId start at 0.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class ThrPrsnResid
{
    public string acWorker { get; set; } = null!;

    public int anId { get; set; }

    public string? acStreet { get; set; }

    public string? acKS { get; set; }

    public string? acMunicipality { get; set; }

    public string? acPost { get; set; }

    public string? acCity { get; set; }

    public string? acCountry { get; set; }

    public string? acPhone { get; set; }

    public string? acEmail { get; set; }

    public int? anType { get; set; }

    public string? acActive { get; set; }

    public int? anUserIns { get; set; }

    public int? anUserChg { get; set; }

    public DateTime? adTimeIns { get; set; }

    public DateTime? adTimeChg { get; set; }

    public DateTime? adTempRezDateFrom { get; set; }

    public DateTime? adTempRezDateTo { get; set; }

    public string? acTempResid { get; set; }

    public int anQId { get; set; }

    /// <summary>
    /// anLatitude and anLongitude are separate nullable decimals. Nothing checks their range or
    /// that both are set together, so a row may carry one without the other.
    /// </summary>
    public decimal? anLatitude { get; set; }

    public decimal? anLongitude { get; set; }
}
