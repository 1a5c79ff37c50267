/*
 * Request type codes, not in numeric order: Other is 2 and WorkObligations is 6.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class TimeRecordRequestTypes
    {
        public const string Absences = "0";
        public const string WorkObligations = "6";
        public const string Other = "2";
    }
}
