/*
 * Plain mutable record pairing a string key with a string template payload, plus an int key and
 * nullable insert/change user ids and timestamps.
 */
using System;

namespace LanreVex.WebApiDomain.Models.Manufacturing;

public partial class TWtWoExItemsCustomDataTemplate
{
    public int AnQid { get; set; }

    public string AcKey { get; set; }

    public string AcTemplateJson { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserIns { get; set; }
}
