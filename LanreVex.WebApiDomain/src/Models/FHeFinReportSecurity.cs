/*
 * Holds select, update and delete permission flags for one financial report id.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class FHeFinReportSecurity
    {
        public int AnFinReportId { get; set; }
        public bool AnPermissionSelect { get; set; }
        public bool AnPermissionUpdate { get; set; }
        public bool AnPermissionDelete { get; set; }
    }
}
