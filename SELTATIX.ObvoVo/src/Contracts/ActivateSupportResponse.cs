/*
 * Result of ActivateSupport: the client requests, plus an Error text field.
 */
namespace SELTATIX.ObvoVo.Contracts
{
    public class ActivateSupportResponse
    {
        public ClientRequests[]? ClientRequests { get; set; }
        public string? Error { get; set; }
    }
}
