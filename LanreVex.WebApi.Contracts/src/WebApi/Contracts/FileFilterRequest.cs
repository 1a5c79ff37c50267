/*
 * A paged file filter that adds a classification id, a file extension and a search term to
 * PagedRequest.
 */
namespace LanreVex.WebApi.Contracts
{
    public class FileFilterRequest : PagedRequest
    {
        public int ClassificationId { get; set; }

        public string FileExtension { get; set; }
        public string SearchTerm { get; set; }
    }
}
