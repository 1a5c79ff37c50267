/*
 * Trimmed lookup row holding subject, name, address and post strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetSubjTrvlLookupItemsResult
    {
        public string Subject { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Post { get; set; }
    }
}
