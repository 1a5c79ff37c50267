/*
 * Read shape for one time record of a worker: identity, personal and department data, calendar,
 * type and status codes, actual and planned times, minute totals and a per-day row number. It has
 * no logic and is only filled and read by other code.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public class TimeRecordQuery
{
    /// <summary>
    /// ID is a Guid and AnQId an int; they default to Guid.Empty and 0 when unset.
    /// </summary>
    public Guid ID { get; set; }
    public int AnQId { get; set; }
    public string AcWorker { get; set; }
    public string AcFirstName { get; set; }
    public string AcLastName { get; set; }
    public string AcWorkerDept { get; set; }
    public string AcJob { get; set; }
    public string AcCalendarId { get; set; }
    public string AcCalendarDept { get; set; }
    public string AcCostDrv { get; set; }
    public string AcTypeCode { get; set; } = null!;
    public string AcTypeName { get; set; }
    public DateTime? AdDateStart { get; set; }
    public DateTime? AdDateEnd { get; set; }
    public string AcNote { get; set; }
    /// <summary>
    /// anColorBack, the minute totals and AnSaldo are non-nullable ints, so a missing value reads
    /// as 0, not null.
    /// </summary>
    public int anColorBack { get; set; }
    public string acIconName { get; set; }
    public int AnActualTimeMin { get; set; }
    public int AnPlannedForDayTimeMin { get; set; }
    public int AnConsideredTimeMin { get; set; }
    public int AnSaldo { get; set; }
    public string AcCurrentStatusCode { get; set; }
    public string AcCurrentStatusName { get; set; }
    public string AcET { get; set; }
    public DateTime? AdDateStartPlan { get; set; }
    public DateTime? AdDateEndPlan { get; set; }
    /// <summary>
    /// AnRowInDay is a long; assigning it to an int needs an explicit cast.
    /// </summary>
    public long AnRowInDay { get; set; }
    public string AcLocation { get; set; }
}
