/*
 * Reply carrying an error message and fiscalization warnings text.
 */
using System.Xml.Serialization;


namespace LanreVex.WebApi.Contracts
{    
    public class InvoiceFiscalizationPrintersResponsesResponse
    {
        public string ErrorMessage { get; set; }
        public string FiscWarnings { get; set; }
    }
}
