/*
 * Four log statuses declared on one line, numbered 0 through 3 in order.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum LogStatus
    {
        Error, Info, Warn, Ok
    }
}
