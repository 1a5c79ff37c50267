/*
 * Log categories numbered 0 to 2: Security, Error and Performance.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum LogArea
    {
        Security,
        Error,
        Performance
    }
}
