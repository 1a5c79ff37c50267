/*
 * Search filter for fixed assets. It adds a subtype, seven LocTypeSpec strings that differ only in
 * their final letter, and a date format to the paging fields inherited from PagedRequest.
 */
namespace LanreVex.WebApi.Contracts
{
    public class FixedAssetSearchModel : PagedRequest
    {
        public string Subtype { get; set; }
        public string LocTypeSpecW { get; set; }
        public string LocTypeSpecC { get; set; }
        public string LocTypeSpecD { get; set; }
        public string LocTypeSpecL { get; set; }
        public string LocTypeSpecS { get; set; }
        public string LocTypeSpecB { get; set; }
        public string LocTypeSpecT { get; set; }
        public string LocDateFormat { get; set; }
    }
}
