/*
 * Lookup row made only of strings, including StrNWhere and SuprCostDrv; Status is text, not a bool
 * or an enum.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CostDriverLookupItems
    {
        public string CostDrv { get; set; }
        public string Name { get; set; }
        public string Classif { get; set; }
        public string Status { get; set; }
        public string Dept { get; set; }
        public string StrNWhere { get; set; }
        public string SuprCostDrv { get; set; }
    }
}
