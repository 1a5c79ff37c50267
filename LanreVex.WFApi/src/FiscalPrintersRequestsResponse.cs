/*
 * Carries fiscal printer work: a Dll name, a decimal timeout, error and warning strings, and
 * arrays of media requests and media responses.
 */
using LanreVex.WFApi.Contracts;
using System.Net.Http;

namespace LanreVex.WFApi.Contracts
{
    public class FiscalPrintersRequestsResponse
    {
        public string Dll { get; set; }
        public string FiscErrors { get; set; }
        public string ErrorMessage { get; set; }
        public string FiscWarnings { get; set; }
        public decimal Timeout { get; set; }
        public MediaResponse[] MediaResponses { get; set; }
        public MediaRequest[] MediaRequests { get; set; }
    }

    /// <summary>
    /// MediaResponse pairs a media name with its content and an error description.
    /// </summary>
    public class MediaResponse
    {
        public string MediaName { get; set; }
        public string ErrorDescription { get; set; }
        public string MediaContent { get; set; }
    }

    /// <summary>
    /// A MediaRequest nests its own MediaResponses array and adds an EraseAtEnd flag.
    /// </summary>
    public class MediaRequest
    {
        public MediaResponse[] MediaResponses { get; set; }
        public bool EraseAtEnd { get; set; }
        public string MediaContent { get; set; }
        public string MediaName { get; set; }
    }
}
