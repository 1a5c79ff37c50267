/*
 * One entry of ActivateSupportResponse.ClientRequests. It describes a support request with its
 * users, companies and database names.
 */
namespace SELTATIX.ObvoVo.Contracts
{
    public class ClientRequests
    {
        public int SupportRequestID { get; set; }
        public string? UserCompany { get; set; }
        public string? UserPA_UID { get; set; }
        public string? UsersiteUser { get; set; }
        public string? SupporterCompany { get; set; }
        /// <summary>
        /// Kept as text and not parsed as a date.
        /// </summary>
        public string? RequestInsertDateTime { get; set; }
        public string[]? Databases { get; set; }
    }
}
