/*
 * Holds one follow-up row with a due date, a linked document and a balance. AnIdToDo and AnQId are
 * nullable, unlike AnId.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THeChronosItem
{
    public int AnId { get; set; }

    public DateTime? AdDateDue { get; set; }

    public string? AcLinkDoc { get; set; }

    public decimal? AnBalance { get; set; }

    public int? AnUserChg { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnIdToDo { get; set; }

    public int? AnQId { get; set; }
}
