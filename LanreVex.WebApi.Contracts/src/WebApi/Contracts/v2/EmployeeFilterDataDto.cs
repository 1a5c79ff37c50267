/*
 * Describes one employee entry for a filter list; Active is held as text, not as a bool.
 */
namespace LanreVex.WebApi.Contracts.v2;

public class EmployeeFilterDataDto
{
    public string? Name { get; set; }
    public string? Surname { get; set; }
    public string? WorkerCode { get; set; }
    public string? ProfilePicture { get; set; }
    public string? Avatar { get; set; }
    public string? Active { get; set; }
}
