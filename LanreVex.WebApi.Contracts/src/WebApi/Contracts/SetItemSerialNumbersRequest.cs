/*
 * Request object holding an item identifier plus PagedRequest's inherited members.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetItemSerialNumbersRequest : PagedRequest
    {
        public string Ident { get; set; }

        public SetItemSerialNumbersRequest()
        {

        }
    }
}
