/*
 * Result of HostSupportLoggedIn, with the request ID and an Error text field.
 */
namespace SELTATIX.ObvoVo.Contracts
{
    public class HostSupportLoggedInResponse
    {
        public string? SupportRequestID { get; set; }
        public string? Error { get; set; }
    }
}
