/*
 * Extends PaMoveListRequest with subject, product and IssuedBillsFilter strings for a detailed
 * issued-bills query.
 */
namespace LanreVex.WebApi.Contracts
{
    public class IssuedBillsDetailedRequest : PaMoveListRequest
    {
        public string SubjectId { get; set; }
        public string ProductId { get; set; }
        public string IssuedBillsFilter { get; set; }
    }
}
