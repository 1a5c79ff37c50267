/*
 * One-letter duration unit codes, with TimeDurations listing them in order from second to month;
 * Month is "O" while "M" belongs to Minute.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public static class Durations
{
    public const string Second = "S";
    public const string Minute = "M";
    public const string Hour = "H";
    public const string Day = "D";
    public const string Week = "W";
    public const string Month = "O";

    public static List<string> TimeDurations = new List<string>
    {
        Second,
        Minute,
        Hour,
        Day,
        Week,
        Month
    };
}
