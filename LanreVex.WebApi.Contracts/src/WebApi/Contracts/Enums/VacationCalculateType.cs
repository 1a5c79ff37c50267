/*
 * Codes for how vacation is set: F for automatic calculation, V for manual entry.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class VacationCalculateType
    {
        public const string AutomaticCalculation = "F";
        public const string ManualDataEntry = "V";
    }
}
