/*
 * Links a user id to a type id, with an optional order, a show flag and audit data.
 */
namespace LanreVex.WebApiDomain.Models;

public class TPaUserCalendarSett
{
    public int AnQId { get; set; }
    public int AnTypeId { get; set; }
    public int? AnOrder { get; set; }
    public int? ANUSERINS { get; set; }
    public DateTime? ADTIMEINS { get; set; }
    public int? ANUSERCHG { get; set; }
    public DateTime? ADTIMECHG { get; set; }
    /// <summary>
    /// AnUserId and AnTypeId are non-nullable, so both default to 0.
    /// </summary>
    public int AnUserId { get; set; }
    public string AcShow { get; set; }
}
