/*
 * Holds allowed and used leave counts with an id; only RemainingLeave may be null.
 */
namespace LanreVex.WebApiDomain.Models;

public class VacationQuery
{
    public int AnQId { get; set; }

    public int AllowedLeave { get; set; }

    public int UsedLeave { get; set; }

    public int? RemainingLeave { get; set; }
}
