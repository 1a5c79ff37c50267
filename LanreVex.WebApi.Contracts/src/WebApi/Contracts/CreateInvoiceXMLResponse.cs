/*
 * Success flag with the produced XML text and any error text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CreateInvoiceXMLResponse
    {
        public bool Success { get; set; }
        public string XML { get; set; }
        public string Error { get; set; }
    }
}
