/*
 * Lookup row holding a single Job string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class JobLookupItemsResult
    {
        public string Job { get; set; }
    }
}
