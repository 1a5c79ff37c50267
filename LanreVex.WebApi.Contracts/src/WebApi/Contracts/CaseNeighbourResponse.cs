/*
 * Response body carrying a single CostDrv string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CaseNeighbourResponse
    {
        public string CostDrv { get; set; }
    }
}
