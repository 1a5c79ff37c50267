/*
 * Six shift type codes, the digits 1 to 6 stored as strings; each constant's name ends with its
 * digit.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public sealed class TaShiftTypeCode
{
    public const string TaShiftType1 = "1";
    public const string TaShiftType2 = "2";
    public const string TaShiftType3 = "3";
    public const string TaShiftType4 = "4";
    public const string TaShiftType5 = "5";
    public const string TaShiftType6 = "6";
}
