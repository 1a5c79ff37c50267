/*
 * A key and value pair for lookups; either may be null.
 */
namespace LanreVex.WebApi.Contracts.v2;

public class LookupResponse
{
    public string? Key { get; set; }
    public string? Value { get; set; }
}
