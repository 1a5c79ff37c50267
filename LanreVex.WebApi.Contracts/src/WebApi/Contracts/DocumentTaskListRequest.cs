/*
 * Paged request narrowed to one document by its string id.
 */
namespace LanreVex.WebApi.Contracts
{
	public class DocumentTaskListRequest : PagedRequest
	{
		public string DocumentId { get; set; }
	}
}
