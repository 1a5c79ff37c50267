/*
 * Pairs a work place id with a decimal Amount.
 */
namespace LanreVex.WebApi.Contracts
{
    public class WorkPlaceCashRequest
    {
        public string WorkPlaceId { get; set; }
        public decimal Amount { get; set; }
    }
}
