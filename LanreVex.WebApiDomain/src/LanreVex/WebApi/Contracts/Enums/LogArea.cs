/*
 * Sorts log entries into security, error or performance areas.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum LogArea
    {
        Security = 0,
        Error = 1,
        Performance = 2,
    }
}
