/*
 * Codes for time record request kinds: absences, work obligations, other, overtime, hours and
 * location. Digit and letter codes are mixed.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class TimeRecordRequestTypes
    {
        public const string Absences = "0";        
        public const string WorkObligations = "6";        
        public const string Other = "2";
        public const string Overtime = "N";
        public const string Hours = "U";
        public const string Location = "L";
    }
}
