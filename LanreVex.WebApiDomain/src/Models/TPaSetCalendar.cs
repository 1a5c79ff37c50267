/*
 * Holds one calendar definition: id and name strings, an optional department id, type and
 * hour-plan fields, and audit stamps.
 */
namespace LanreVex.WebApiDomain.Models;

public class TPaSetCalendar
{
    public int AnQid { get; set; }
    public string AcCalendarId { get; set; } = null!;
    public string AcName { get; set; } = null!;
    public int? AnDeptQid { get; set; }
    public int AnUserIns { get; set; }
    public DateTime AdTimeIns { get; set; }
    public int AnUserChg { get; set; }
    public DateTime AdTimeChg { get; set; }
    public string AcType { get; set; }
    public string AcHourWorkPlan { get; set; }
    /// <summary>
    /// AdDateBeginHourWork is nullable, unlike the audit timestamps above it.
    /// </summary>
    public DateTime? AdDateBeginHourWork { get; set; }
}
