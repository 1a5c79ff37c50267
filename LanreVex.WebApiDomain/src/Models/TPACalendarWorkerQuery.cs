/*
 * Flattened read shape combining a worker code with one calendar entry's dates, type, status,
 * department, cost and location strings and audit stamps; it has no logic.
 */
namespace LanreVex.WebApiDomain.Models;

public class TPACalendarWorkerQuery
{
    /// <summary>
    /// AnQId is the only member that cannot be null and defaults to 0; every other value may be
    /// missing.
    /// </summary>
    public string AcWorker { get; set; }
    public int AnQId { get; set; }
    public DateTime? AdDate { get; set; }
    public DateTime? AdDateStart { get; set; }
    public DateTime? AdDateEnd { get; set; }
    public int? AnCalendarEntryTypeQId { get; set; }
    public string AcNote { get; set; }
    public string AcFinished { get; set; }
    public string AcStatus { get; set; }
    public string AcHolidays { get; set; }
    public int? AnWorkHourCodeQId { get; set; }
    public string AcCalendarID { get; set; }
    public string AcType2 { get; set; }
    public string AcCostDrv { get; set; }
    public string AcDept { get; set; }
    public DateTime? AdTimeIns { get; set; }
    public int? AnUserIns { get; set; }
    public DateTime? AdTimeChg { get; set; }
    public int? AnUserChg { get; set; }
    public string AcLocation { get; set; }
}
