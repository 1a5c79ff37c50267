/*
 * Weekday numbers run from Monday 1 through Sunday 7, with 9 standing for all days and "ALL" as
 * its text form.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public sealed class WeekdayNumber
{
    public const int Monday = 1;
    public const int Tuesday = 2;
    public const int Wednesday = 3;
    public const int Thursday = 4;
    public const int Friday = 5;
    public const int Saturday = 6;
    public const int Sunday = 7;
    public const int DayAll = 9;

    public const string DayAllSqlTxt = "ALL";
}
