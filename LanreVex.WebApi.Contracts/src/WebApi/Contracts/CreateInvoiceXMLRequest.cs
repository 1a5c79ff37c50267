/*
 * Asks for an invoice XML by document key AcKey and DocType.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CreateInvoiceXMLRequest
    {
        public string AcKey { get; set; }
        public string DocType { get; set; }
    }
}
