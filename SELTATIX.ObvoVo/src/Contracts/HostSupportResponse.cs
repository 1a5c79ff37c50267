/*
 * Result of HostSupport: the request ID with its databases, plus an Error text field.
 */
namespace SELTATIX.ObvoVo.Contracts
{
    public class HostSupportResponse
    {
        public string? SupportRequestID { get; set; }
        public Database[]? Databases { get; set; }
        public string? Error { get; set; }
    }
}
