/*
 * Holds the numeric status code that marks a calendar entry finished.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class CalendarStatus
    {
        public const int Finished = 2;
    }
}
