/*
 * Holds one row of settings pairing AcEntryType with AcGroup, with audit stamps and six optional
 * integer settings; it has no logic.
 */
namespace LanreVex.WebApiDomain.Models;

public class THrCalendarEntryTypeGroups
{
    public string AcEntryType { get; set; } = null!;
    public string AcGroup { get; set; } = null!;
    /// <summary>
    /// AdTimeIns and AdTimeChg are non-nullable, so an unset value reads as DateTime.MinValue
    /// rather than null, unlike the nullable user ids.
    /// </summary>
    public DateTime AdTimeIns { get; set; }
    public int? AnUserIns { get; set; }
    public DateTime AdTimeChg { get; set; }
    public int? AnUserChg { get; set; }
    public int AnQid { get; set; }
    public int? AnLunchAfterStart { get; set; }
    public int? AnLunchBefore { get; set; }
    public int? AnMaxTimeAccount { get; set; }
    public int? AnMaxPauses { get; set; }
    public int? AnPauseDuration { get; set; }
    public int? AnPauseMaxDurationDay { get; set; }
}
