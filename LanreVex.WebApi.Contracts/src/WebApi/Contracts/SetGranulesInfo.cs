/*
 * Holds three string properties with lowercase names: granule, title and docTypeFilter.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetGranulesInfo
    {
        public string granule { get; set; }
        public string title { get; set; }
        public string docTypeFilter { get; set; }
    }
}
