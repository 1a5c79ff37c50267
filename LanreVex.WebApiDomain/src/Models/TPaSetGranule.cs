/*
 * Maps a granule code to a title and a document type filter string, with nullable insert and
 * change stamps and no logic.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public class TPaSetGranule
{
    public int AnQid { get; set; }

    public string AcGranule { get; set; }

    public string AcTitle { get; set; }

    public string AcDocTypeFilter { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }
}
