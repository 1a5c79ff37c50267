/*
 * String codes for calendar kinds; most are three digits, but two mix a letter with digits, so
 * compare them as strings, never as numbers.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class CalendarCodes
{
    public const string Company = "000";
    public const string Department = "001";
    public const string Job = "002";
    public const string Plan = "200";
    public const string Absence = "201";
    public const string ActualWork = "202";
    public const string Employment = "220";
    public const string TravelOrder = "400";
    public const string Belonging = "900";
    public const string Themis = "T01";
    public const string Holidays = "P00";
}
