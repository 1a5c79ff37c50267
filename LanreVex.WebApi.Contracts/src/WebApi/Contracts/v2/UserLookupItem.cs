/*
 * One user for lookups, linking a numeric user id to names and worker codes; strings start empty.
 */
namespace LanreVex.WebApi.Contracts.v2;

public class UserLookupItem
{
    public int UserId { get; set; }
    public string Fullname { get; set; } = string.Empty;
    public string? Worker { get; set; } = string.Empty;
    public string? SubjectWorker { get; set; } = string.Empty;
    public string UserName { get; set; } = string.Empty;
    public string Title { get; set; } = string.Empty;
}
