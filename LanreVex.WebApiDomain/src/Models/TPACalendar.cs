/*
 * Entity-style record for one calendar entry: a required date, a parent calendar id, many optional
 * type, status, recurrence and warning fields, and a reference to a task template object. It
 * carries no logic; its only special handling comes from the identity attribute on AnQId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public class TPACalendar
{
    /// <summary>
    /// AdDate is non-nullable, so an entry built without a date carries DateTime.MinValue rather
    /// than null.
    /// </summary>
    public DateTime AdDate { get; set; }
    public string AcStatus { get; set; }
    public DateTime? AdTimeIns { get; set; }
    public DateTime? AdTimeChg { get; set; }
    public int? AnUserIns { get; set; }
    public int? AnUserChg { get; set; }
    public DateTime? AdDateStart { get; set; }
    public DateTime? AdDateEnd { get; set; }
    /// <summary>
    /// DatabaseGenerated Identity marks AnQId as generated by the database when a row is inserted;
    /// after a save, Entity Framework reads the generated value back into this property.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int AnQId { get; set; }
    public int AnCalendarQId { get; set; }
    public int? AnCalendarEntryTypeQId { get; set; }
    public int? AnEventType { get; set; }
    public int? AnTaskTemplateQId { get; set; }
    public int? AnStatus { get; set; }
    public int? AnWorkFlowId { get; set; }
    public string AcNote { get; set; }
    public string AcTitle { get; set; }
    public int? AnParentTaskQId { get; set; }
    public string AcEbolID { get; set; }
    public string AcFinished { get; set; }
    public string AcHolidays { get; set; }
    public int? AnWorkHourCodeQId { get; set; }
    public int? AnEditedTime { get; set; }
    public int? AnTransferTime { get; set; }
    public int? AnYearFrom { get; set; }
    public bool? AbWarning { get; set; }
    public int? AnWarningBefore { get; set; }
    public string AcWarningUM { get; set; }
    public int? AnReacurrInterval { get; set; }
    public string AcReaccurenceUM { get; set; }
    public DateTime? AdReacurrenceEndTime { get; set; }
    public int? AnTaskComplete { get; set; }
    public int? AnAccessEventId { get; set; }
    public int? AnAccessEventId1 { get; set; }
    public DateTime? AdLastExecution { get; set; }

    /// <summary>
    /// TaskTemplate is an object reference to a related template; it stays null until it is set or
    /// loaded.
    /// </summary>
    public TPaCalendarTaskTemplate TaskTemplate { get; set; }
}
