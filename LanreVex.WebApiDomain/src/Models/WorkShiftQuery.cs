/*
 * Pairs a worker string with a non-nullable start time and end time.
 */
namespace LanreVex.WebApiDomain.Models;

public class WorkShiftQuery
{
    public string Worker { get; set; }
    public DateTime TimeStart { get; set; }
    public DateTime TimeEnd { get; set; }
}
