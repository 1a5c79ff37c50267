/*
 * Log severity from Trace at 0 to Critical at 5, with None at 6.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum Level
    {
        Trace = 0,
        Debug = 1,
        Information = 2,
        Warning = 3,
        Error = 4,
        Critical = 5,
        None = 6
    }
}
