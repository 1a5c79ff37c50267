/*
 * Holds a Search string and a LimitToSubjectId string, with no logic.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SearchRequest
    {
        public string Search { get; set; }
        public string LimitToSubjectId { get; set; }
    }
}
