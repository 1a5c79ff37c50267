/*
 * Request body for HostSupport, naming one support request by its ID as text.
 */
namespace SELTATIX.ObvoVo.Contracts
{
    public class HostSupportRequest
    {
        public string? SupportRequestID { get; set; }
    }
}
