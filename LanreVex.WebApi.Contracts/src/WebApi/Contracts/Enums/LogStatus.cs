/*
 * Log entry statuses numbered 0 to 3, so the default value 0 is Error.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum LogStatus
    {
        Error = 0,
        Info = 1,
        Warn = 2,
        Ok = 3
    }
}
