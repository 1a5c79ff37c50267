/*
 * Request contract that adds a CostDrvStatus string to PagedRequest's inherited members.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetCostDrvRequest:PagedRequest
    {
        public string CostDrvStatus { get; set; }
    }
}
