/*
 * Lookup pair of a CostDrv code and its name.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class CostDrvLookupResponse
    {
        public string CostDrv { get; set; }
        public string Name { get; set; }
    }
}
