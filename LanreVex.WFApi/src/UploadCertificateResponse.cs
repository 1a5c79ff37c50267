/*
 * Holds an Error string plus fiscal errors and fiscal warnings strings.
 */
using LanreVex.WFApi.Contracts;
using System.Net.Http;

namespace LanreVex.WFApi.Contracts
{
    public class UploadCertificateResponse
    {
        public string Error { get; set; }
        public string FiscErrors { get; set; }
        public string fiscWarnings { get; set; }
    }
}
