/*
 * Request filter of four strings: AcKey plus subject, subject type and sale type.
 */
namespace LanreVex.WebApi.Contracts.v2.MoveItem
{
    public class GetInvoiceItemsByAcKeyRequestDto
    {
        public string AcKey { get; set; }
        public string Subject { get; set; }
        public string SubjectType { get; set; }
        public string SaleType { get; set; }
    }
}
