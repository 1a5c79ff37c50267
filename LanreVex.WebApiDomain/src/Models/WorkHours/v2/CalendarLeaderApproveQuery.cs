/*
 * Read shape for one approval row: the same core fields as THrCalendarLeaderAppr without location
 * and address, plus an absence type name, a picture, a name and surname, and an overtime reason.
 */
namespace LanreVex.WebApiDomain.Models.WorkHours.v2;

public class CalendarLeaderApproveQuery
{
    public int anQId { get; set; }
    public string acWorker { get; set; }
    public string acLeader { get; set; }
    public string acType { get; set; }
    public string acType2 { get; set; }
    public DateTime? adDateStart { get; set; }
    public DateTime? adDateEnd { get; set; }
    public string acNote { get; set; }
    public string acStatus { get; set; }
    public DateTime? adTimeIns { get; set; }
    public int? anUserIns { get; set; }
    public DateTime? adTimeChg { get; set; }
    public int? anUserChg { get; set; }
    public string acNoteLeader { get; set; }
    public DateTime? adClaimTime { get; set; }

    /// <summary>
    /// Members from here on use PascalCase, unlike the lower-camel fields above.
    /// </summary>
    public string AbsenceTypeName { get; set; }

    /// <summary>
    /// AcPicture holds raw bytes and starts as null.
    /// </summary>
    public byte[] AcPicture { get; set; }    
    public string AcSurname { get; set; }
    public string AcName { get; set; }
    public string AcOvertimeReason { get; set; }
}
