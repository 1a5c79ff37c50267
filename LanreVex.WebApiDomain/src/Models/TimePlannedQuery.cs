/*
 * Holds a worker's planned calendar day: date, optional start and end, type, department and hour
 * code.
 */
namespace LanreVex.WebApiDomain.Models;

public class TimePlannedQuery
{
    public string AcWorker { get; set; } = null!;
    public string AcCalendarId { get; set; }
    /// <summary>
    /// AdDate is required, while start and end may be null.
    /// </summary>
    public DateTime AdDate { get; set; }
    public DateTime? AdDateStart { get; set; }
    public DateTime? AdDateEnd { get; set; }
    public string acType2 { get; set; }
    public string acDept { get; set; }
    public string acWorkHourCode { get; set; }
}
