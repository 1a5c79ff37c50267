/*
 * One purpose code lookup entry with a code, name, description, category and default flag.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2.Lookups
{
    public class UPNPurposeCodeLookupItem
    {
        public string AcCode { get; set; }
        public string AcName { get; set; }
        public string AcDescription { get; set; }
        public string AcCategory { get; set; }
        public bool IsDefault { get; set; }
    }
}
