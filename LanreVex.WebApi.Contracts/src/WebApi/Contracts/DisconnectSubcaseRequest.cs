/*
 * Request body carrying one CostDrv string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class DisconnectSubcaseRequest
    {
        public string CostDrv { get; set; }
    }
}
