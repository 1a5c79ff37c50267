/*
 * Request data naming one parent CostDrv and an array of child CostDrv values.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ConnectSubcasesRequest
    {
        public string ParentCostDrv { get; set; }
        public string[] ChildCostDrvs { get; set; }
    }
}
