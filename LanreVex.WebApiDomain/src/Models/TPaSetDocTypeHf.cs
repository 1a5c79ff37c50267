/*
 * Stores settings for a document type, keyed by AcDocType, as a mix of nullable ints, nullable
 * bools and strings, with no logic and no navigation.
 */
using System;

using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public class TPaSetDocTypeHf
{
    public int AnQid { get; set; }

    public string AcDocType { get; set; }

    public string AcMinStockForIt { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    public int? AnDayPlanCalQid { get; set; }

    public int? AnResourceGathType { get; set; }

    public int? AnWorkersGathType { get; set; }

    public int? AnWogathType { get; set; }

    public int? AnOperationGathType { get; set; }

    public bool? AbIncludeTsuInDp { get; set; }

    public bool? AbTranCumulativeRes { get; set; }

    public bool? AbTranExternalRes { get; set; }

    public int? AnShowQtyOnDailyPlan { get; set; }

    public bool? AbShowOperState { get; set; }

    public string AcServiceBillable { get; set; }

    public string AcNonServiceBillable { get; set; }

    /// <summary>
    /// This is the only non-nullable bool here and defaults to false; the other Ab flags are
    /// nullable, so they have a third, null state besides true and false.
    /// </summary>
    public bool AbPlanTools { get; set; }

    public int? AnToolGathType { get; set; }

    public bool? AbRelWokerToRes { get; set; }
}
