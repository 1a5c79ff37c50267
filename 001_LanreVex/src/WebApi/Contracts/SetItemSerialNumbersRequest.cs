/*
 * Paged request, inheriting from PagedRequest, narrowed to one Ident.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetItemSerialNumbersRequest : PagedRequest
    {
        public string Ident { get; set; }
    }
}
