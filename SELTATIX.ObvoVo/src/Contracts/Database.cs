/*
 * Connection details for one database, as returned in HostSupportResponse.Databases.
 */
namespace SELTATIX.ObvoVo.Contracts
{
    public class Database
    {
        public string? DatabaseName { get; set; }
        public string? HostServer { get; set; }
        public string? HostUser { get; set; }
        public string? HostP { get; set; }
    }
}
