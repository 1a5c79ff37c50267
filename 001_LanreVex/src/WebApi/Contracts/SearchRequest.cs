/*
 * Carries search text and a LimitToSubjectId string, both plain settable properties.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SearchRequest
    {
        public string Search { get; set; }
        public string LimitToSubjectId { get; set; }
    }
}
