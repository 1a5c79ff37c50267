/*
 * Per-worker attendance summary: identity and department, nullable minute totals, current status
 * and activities as stored strings, arrival and departure times, and photo and avatar strings.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models.WorkHours.v2;

public class TimeAttendance
{
    public string Worker { get; set; } = null!;
    public string FullName { get; set; }
    public string WorkerDept { get; set; }
    public int? PlannedMinutes { get; set; }
    public int? ActualMinutes { get; set; }
    public int? ConsideredMinutes { get; set; }
    public int? Absence { get; set; }
    public int? Saldo { get; set; }
    public string CurrentStatus { get; set; }

    /// <summary>
    /// NotMapped keeps CurrentStatusData and ActivitiesData out of Entity Framework mapping, so
    /// they start null and must be filled outside the query.
    /// </summary>
    [NotMapped]
    public CurrentStatusData CurrentStatusData { get; set; }
    public string Activities { get; set; }

    [NotMapped]
    public List<ActivityData> ActivitiesData { get; set; }
    public DateTime? Arrival { get; set; }
    public DateTime? Departure { get; set; }

    public string Photo { get; set; }
    public string Avatar { get; set; }
}
