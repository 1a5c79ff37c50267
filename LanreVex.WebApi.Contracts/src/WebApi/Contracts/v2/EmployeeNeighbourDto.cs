/*
 * Holds only a Worker value, which is an empty string when not set.
 */
namespace LanreVex.WebApi.Contracts.v2;

public class EmployeeNeighbourDto
{
    public string Worker { get; set; } = string.Empty;
}
