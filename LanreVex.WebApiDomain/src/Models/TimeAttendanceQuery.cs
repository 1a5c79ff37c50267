/*
 * Read shape for one worker's attendance line: names, department, calendar and type codes, minute
 * totals, absence, and display colour and icon.
 */
namespace LanreVex.WebApiDomain.Models;

public class TimeAttendanceQuery
{
    /// <summary>
    /// ID is a Guid with no initialiser, so it stays Guid.Empty unless the reader fills it.
    /// </summary>
    public Guid ID { get; set; }
    public string AcWorker { get; set; } = null!;
    public string AcFirstName { get; set; }
    public string AcLastName { get; set; }
    public string AcWorkerDept { get; set; }
    public string AcCalendarId { get; set; }
    public string AcType2 { get; set; }
    public string AcTypeName { get; set; }
    public int? AnPlannedForDayTimeMin { get; set; }
    public int? AnActualTimeMin { get; set; }
    public int? AnConsideredTimeMin { get; set; }
    public int? AnAbsence { get; set; }
    public int? AnColorBack { get; set; }
    public string AcIconName { get; set; }
    public string AcET { get; set; }
}
