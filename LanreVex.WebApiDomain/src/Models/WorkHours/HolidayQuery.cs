/*
 * Holds one holiday: an integer id, a non-nullable date, a name, and legislation and religion
 * strings.
 */
namespace LanreVex.WebApiDomain.Models.WorkHours;

public class HolidayQuery
{
    public int Id { get; set; }
    public DateTime Date { get; set; }
    public string HolidayName { get; set; }
    public string Legislation { get; set; }
    public string Religion { get; set; }
}
