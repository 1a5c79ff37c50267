/*
 * Stores one code list entry with its name, description, category and active flag, plus insert and
 * change audit fields.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class TDeUPNPurpCode
{
    public string? AcCode { get; set; }

    public string? AcName { get; set; }

    public string? AcDescription { get; set; }

    public string? AcCategory { get; set; }

    public string? AcActive { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeChg { get; set; }
    /// <summary>
    /// AnQId is the only non-nullable member, so it reads as 0 until assigned.
    /// </summary>
    public int AnQId { get; set; }
}
