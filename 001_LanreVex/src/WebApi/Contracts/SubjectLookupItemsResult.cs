/*
 * Lookup result for a subject, giving its second name, address and post.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SubjectLookupItemsResult
    {
        public string AcSubject { get; set; }
        public string AcName2 { get; set; }
        public string AcAddress { get; set; }
        public string AcPost { get; set; }
    }
}
