/*
 * Lookup item pairing an integer QId with a display name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class EducationLookupItemsResult
    {
        public int QId { get; set; }
        public string Name { get; set; }
    }
}
