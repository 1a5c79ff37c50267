/*
 * Sends fiscal printer media responses for the invoice identified by AcKey. Fiscalization errors
 * and warnings, a general error message and a MachineName travel with them, all as plain strings.
 */
using System.Xml.Serialization;


namespace LanreVex.WebApi.Contracts
{    
    public class InvoiceFiscalizationPrintersResponsesRequest
    {
        public string AcKey { get; set; }
        public FiscalPrinterMediaResponse[] MediaResponses { get; set; }
        public string FiscErrors { get; set; }
        public string ErrorMessage { get; set; }
        public string FiscWarnings { get; set; }
        public string MachineName { get; set; }
    }
}
