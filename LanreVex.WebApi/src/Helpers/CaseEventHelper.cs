/*
 * Picks a hex background colour for a case event record from its calendar code, and for code T01
 * also from its task code.
 */
namespace LanreVex.WebApi.Helpers
{
    public static class CaseEventHelper
    {
        public static string GetRecordColor(string calendarCode, string calendarTaskCode)
        {
            // For example 201 gives #F0E1E8 and T01 with task 019 gives #FEF3C7. T01 with any
            // other task, a null code or an unlisted code keeps this default.
            var recordColor = "#DEEFDD";

            switch (calendarCode)
            {
                case "201":
                    recordColor = "#F0E1E8";
                    break;
                case "400":
                    recordColor = "#E3E8EE";
                    break;
                case "T01":
                    if (calendarTaskCode == "019")
                    {
                        recordColor = "#FEF3C7";
                    }
                    else
                    {
                        recordColor = "#DEEFDD";
                    }
                    break;
                default:
                    recordColor = "#DEEFDD";
                    break;
            }

            return recordColor;
        }
    }
}
