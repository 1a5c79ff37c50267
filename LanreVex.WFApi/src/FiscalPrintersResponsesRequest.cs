/*
 * Reuses MediaResponse to send printer media results under an AcKey with error and warning
 * strings. FiscalPrintersResponsesResponse returns only the errors, message and warnings.
 */
using LanreVex.WFApi.Contracts;
using System.Net.Http;

namespace LanreVex.WFApi.Contracts
{
    public class FiscalPrintersResponsesRequest
    {
        public MediaResponse[] MediaResponses { get; set; } 
        public string FiscErrors { get; set; }
        public string ErrorMessage { get; set; }
        public string FiscWarnings { get; set; }
        public string AcKey { get; set; }
    }

    public class FiscalPrintersResponsesResponse
    {
        public string FiscErrors { get; set; }
        public string ErrorMessage { get; set; }
        public string FiscWarnings { get; set; }
    }
}
