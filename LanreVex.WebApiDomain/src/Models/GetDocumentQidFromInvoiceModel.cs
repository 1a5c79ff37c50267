/*
 * Pairs a document's integer id with its AcKey string.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class GetDocumentQidFromInvoiceModel
    {
        public int AnDocumentQId { get; set; }
        public string AcKey { get; set; }
    }
}
