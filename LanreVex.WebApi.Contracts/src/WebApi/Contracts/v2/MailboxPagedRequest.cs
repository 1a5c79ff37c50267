/*
 * Extends PagedRequest with a subject id and nullable login and classification ids.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class MailboxPagedRequest : PagedRequest
    {
        public string SubjectId { get; set; }
        public int? LoginsQid { get; set; }
        public int? ClassificationQid { get; set; }
    }
}
