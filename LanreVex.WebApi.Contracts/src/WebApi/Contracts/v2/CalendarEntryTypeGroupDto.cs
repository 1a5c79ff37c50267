/*
 * Holds the settings of one calendar entry type and its group as flat fields. The integer limits
 * are nullable, so null marks a value that was not given.
 */
namespace LanreVex.WebApi.Contracts.v2;

public class CalendarEntryTypeGroupDto
{
    public string? AcEntryType { get; set; }
    public string? AcGroup { get; set; }
    public int AnQid { get; set; }
    public string? AcName { get; set; }
    public string? AcWorkFromHome { get; set; }
    public int? AnLunchAfterStart { get; set; }
    public int? AnLunchBefore { get; set; }
    public int? AnMaxTimeAccount { get; set; }
    public int? AnMaxPauses { get; set; }
    public int? AnPauseDuration { get; set; }
    public int? AnPauseMaxDurationDay { get; set; }
    public string? AcTimeTransfer { get; set; }
}
