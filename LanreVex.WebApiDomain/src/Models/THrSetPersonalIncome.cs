/*
 * A code list entry with a required acCode and acName, an int anQId, and nullable insert and
 * change audit fields.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrSetPersonalIncome
{

    public string acCode { get; set; } = null!;

    public string acName { get; set; } = null!;

    public DateTime? adTimeChg { get; set; }

    public DateTime? adTimeIns { get; set; }

    public int? anUserChg { get; set; }

    public int? anUserIns { get; set; }

    public int anQId { get; set; }
}
