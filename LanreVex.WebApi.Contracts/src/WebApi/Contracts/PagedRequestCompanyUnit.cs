/*
 * Paged request that adds a Status string filter.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PagedRequestCompanyUnit : PagedRequest
    {
        public string Status { get; set; }
    }
}
