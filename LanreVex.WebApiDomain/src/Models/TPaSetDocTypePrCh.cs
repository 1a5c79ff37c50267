/*
 * Pairs a warehouse code with a document type and two marker strings, plus nullable insert and
 * change stamps; it has no logic and no navigation.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public class TPaSetDocTypePrCh
{
    public string AcWarehouse { get; set; }

    public string AcDocType { get; set; }

    public string AcMarked { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    public int? AnUserIns { get; set; }

    public int AnQid { get; set; }

    public string AcMarkedRt { get; set; }
}
