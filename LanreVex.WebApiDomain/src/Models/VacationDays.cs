/*
 * Holds two integer day counts, used and free, both 0 by default.
 */
namespace LanreVex.WebApiDomain.Models;

public class VacationDays
{
    public int UsedDays { get; set; }
    public int FreeDays { get; set; }
}
