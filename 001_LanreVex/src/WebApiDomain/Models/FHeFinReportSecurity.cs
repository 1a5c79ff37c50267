/*
 * Holds select, update and delete permission flags for one integer report id.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class FHeFinReportSecurity
    {
        public int AnFinReportId { get; set; }
        public bool AnPermissionSelect { get; set; }
        public bool AnPermissionUpdate { get; set; }
        public bool AnPermissionDelete { get; set; }
    }
}
