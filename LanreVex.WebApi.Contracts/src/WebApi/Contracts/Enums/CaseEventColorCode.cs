/*
 * Hex RGB background colours, one for each kind of case event entry.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class CaseEventColorCode
    {
        public const string Event = "#DEEFDD";
        public const string Absence = "#F0E1E8";
        public const string TravelOrder = "#E3E8EE";
        public const string EventDocument = "#FEF3C7";
    }
}
