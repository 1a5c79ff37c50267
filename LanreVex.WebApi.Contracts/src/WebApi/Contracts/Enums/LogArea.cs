/*
 * Log categories with fixed numbers: security 0, error 1, performance 2.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum LogArea
    {
        Security = 0,
        Error = 1,
        Performance = 2
    }
}
