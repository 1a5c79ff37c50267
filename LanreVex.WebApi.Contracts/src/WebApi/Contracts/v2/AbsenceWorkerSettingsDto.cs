namespace LanreVex.WebApi.Contracts.v2;

/// <summary>
/// Whether a worker works on Saturdays and Sundays, for the absence form.
/// </summary>
public class AbsenceWorkerSettingsDto
{
    public bool WorkingSaturday { get; set; }
    public bool WorkingSunday { get; set; }
    public bool DayOff { get; set; }
}
