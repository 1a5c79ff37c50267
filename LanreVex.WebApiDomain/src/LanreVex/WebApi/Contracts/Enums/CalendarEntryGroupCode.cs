/*
 * Two one-letter codes that group calendar entries into snacks and breakouts.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public sealed class CalendarEntryGroupCode
{
    public const string Snacks = "M";
    public const string BreakOuts = "O";
}
