using System.Web;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// Addresses of the screens that moved to the seltatix-ui single-page application, which is
    /// served under /seltatix-ui beside the back office.
    /// </summary>
    public static class SeltatixUiRedirectHelper
    {
        private const string Root = "/seltatix-ui";

        public static string EmployeesIndex() { return Root + "/employees"; }

        public static string EmployeeCreate() { return Root + "/employees/create"; }

        public static string EmployeeEdit(string id) { return Root + "/employees/" + HttpUtility.UrlEncode(id); }

        public static string EmployeeWorkbook(string id) { return Root + "/employees/" + HttpUtility.UrlEncode(id) + "/workbook"; }

        public static string TimeAttendance() { return Root + "/time-attendance"; }

        public static string CalculateVacation() { return Root + "/calculate-vacation"; }

        public static string TimeRecords(string wfInstanceKey, int? taskInstanceKey)
        {
            return Root + "/time-records?wfInstanceKey=" + HttpUtility.UrlEncode(wfInstanceKey) + "&taskInstanceKey=" + taskInstanceKey;
        }
    }
}
