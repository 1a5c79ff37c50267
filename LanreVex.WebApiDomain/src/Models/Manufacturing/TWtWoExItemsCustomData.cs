/*
 * Plain mutable record holding an int key, two nullable int references, a string payload, and
 * nullable insert/change user ids and timestamps.
 */
using System;

namespace LanreVex.WebApiDomain.Models.Manufacturing;

public partial class TWtWoExItemsCustomData
{
    public int AnQid { get; set; }

    /// <summary>
    /// Both references are nullable, and nothing in this class requires either one to be set.
    /// </summary>
    public int? AnWoExItemQid { get; set; }

    public int? AnMoveItemQid { get; set; }

    public string AcDataJson { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserIns { get; set; }
}
