/*
 * Result of a certificate operation: success flag plus error and warning text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CertificateResponse
    {
        public bool IsSuccessful { get; set; }
        public string Errors { get; set; }
        public string Warnings { get; set; }
    }
}
