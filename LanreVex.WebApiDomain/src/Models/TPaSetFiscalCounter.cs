/*
 * Holds a counter setting for each year and type: AnYear is a short and AnType a byte (0 to 255),
 * with an optional starting value.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public class TPaSetFiscalCounter
{
    public int AnQid { get; set; }

    public short AnYear { get; set; }

    public byte AnType { get; set; }

    public int? AnStartFrom { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }
}
