/*
 * Extends PaMoveListRequest with a CategoryId filter for issued bills grouped by category.
 */
namespace LanreVex.WebApi.Contracts
{
    public class IssuedBillsByCategoryRequest : PaMoveListRequest
    {
        public string CategoryId { get; set; }
    }
}
