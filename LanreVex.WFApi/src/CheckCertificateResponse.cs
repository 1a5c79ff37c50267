/*
 * Reports fiscal warnings and fiscal errors as two plain strings.
 */
namespace LanreVex.WFApi.Contracts
{
    public class CheckCertificateResponse
    {
        public string FiscWarnings { get; set; }
        public string FiscErrors { get; set; }
    }
}
