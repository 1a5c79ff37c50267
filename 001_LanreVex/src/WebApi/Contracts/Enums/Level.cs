/*
 * Severity levels in rising order from Trace at 0, with None last at 6.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum Level
    {
        Trace,
        Debug,
        Information,
        Warning,
        Error,
        Critical,
        None
    }
}
