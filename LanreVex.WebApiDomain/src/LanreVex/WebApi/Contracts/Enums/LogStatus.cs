/*
 * Result status of a log entry, from Error at 0 to Ok at 3.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum LogStatus
    {
        Error = 0,
        Info = 1,
        Warn = 2,
        Ok = 3,
    }
}
