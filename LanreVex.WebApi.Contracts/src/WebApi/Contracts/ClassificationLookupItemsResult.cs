/*
 * Lookup row: an integer Qid with a Type code and its TypeDesc.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ClassificationLookupItemsResult
    {
        public int Qid { get; set; }
        public string TypeDesc { get; set; }
        public string Type { get; set; }
    }
}
