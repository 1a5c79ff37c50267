/*
 * Flat location record: id, name, company, department and CostDrv strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class FixedAssetLocationItemModel
    {
        public string LocId { get; set; }
        public string Name { get; set; }
        public string Company { get; set; }
        public string Department { get; set; }
        public string CostDrv { get; set; }
    }
}
