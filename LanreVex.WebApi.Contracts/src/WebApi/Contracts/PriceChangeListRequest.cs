/*
 * Extends PagedRequest with a single DocType filter string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PriceChangeListRequest : PagedRequest
    {
        public string DocType { get; set; }
    }
}
