/*
 * Chooses a hex background colour for a case event by calendar code. "T01" uses a separate colour
 * only when the task code is "019"; otherwise it gets the shared default.
 */
namespace LanreVex.WebApi.Helpers
{
    public static class CaseEventHelper
    {
        public static string GetRecordColor(string calendarCode, string calendarTaskCode)
        {
            var color = calendarCode switch
            {
                "201" => "#F0E1E8",
                "400" => "#E3E8EE",
                "T01" => calendarTaskCode == "019" ? "#FEF3C7" : "#DEEFDD",
                _ => "#DEEFDD",
            };
            return color;
        }
    }
}
