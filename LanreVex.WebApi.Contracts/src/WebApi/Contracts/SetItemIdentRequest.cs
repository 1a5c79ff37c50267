/*
 * A paged request narrowed to one item Ident.
 */
namespace LanreVex.WebApi.Contracts
{
	public class SetItemIdentRequest : PagedRequest
	{
        public string Ident { get; set; }

    }
}
