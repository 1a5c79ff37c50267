/*
 * Pairs XML creation data with a PDF held as raw bytes.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SendEInvoiceRequest
    {
        public CreateInvoiceXMLRequest CreateXMLRequestData { get; set; }
        public byte[] Pdf { get; set; }
    }
}
