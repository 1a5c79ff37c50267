/*
 * Flat record holding a calendar id, a code, nullable dates, status and department strings, link
 * keys and numbers, and audit stamps; it has no behaviour.
 */
namespace LanreVex.WebApiDomain.Models;

public class THrPrsnCalendar
{
    /// <summary>
    /// ANID and anQId are both non-nullable ints, so each defaults to 0 when not set.
    /// </summary>
    public int ANID { get; set; }
    public string ACCALENDARID { get; set; }
    public string ACCODE { get; set; }
    public DateTime? ADDATE { get; set; }
    public DateTime? ADDATESTART { get; set; }
    public DateTime? ADDATEEND { get; set; }
    public string ACTYPE2 { get; set; }
    public string ACSTATUS { get; set; }
    public string ACFINISHED { get; set; }
    public string ACDEPT { get; set; }
    public string ACCOSTDRV { get; set; }
    public DateTime? ADTIMEINS { get; set; }
    public DateTime? ADTIMECHG { get; set; }
    public int? ANUSERINS { get; set; }
    public int? ANUSERCHG { get; set; }
    public string ACLNKKEY { get; set; }
    public int? ANLNKNO { get; set; }
    public string ACLNKKEY1 { get; set; }
    public int? ANLNKNO1 { get; set; }
    /// <summary>
    /// Members mix upper-case and camel-case spellings, so code that binds by name must use each
    /// spelling exactly as written.
    /// </summary>
    public int anQId { get; set; }
    public string acHolidays { get; set; }
    public int? anYearFrom { get; set; }
    public string acWorkHourCode { get; set; }
    public string acEbolID { get; set; }
    public string acNote { get; set; }
}
