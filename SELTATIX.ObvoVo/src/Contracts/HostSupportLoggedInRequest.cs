/*
 * Request body for HostSupportLoggedIn. Its ID is text, unlike the int in ClientRequests.
 */
namespace SELTATIX.ObvoVo.Contracts
{
    public class HostSupportLoggedInRequest
    {
        public string? SupportRequestID { get; set; }
        public string? PartnerSiteUsername { get; set; }
    }
}
