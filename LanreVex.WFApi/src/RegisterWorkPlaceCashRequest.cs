/*
 * Holds a workplace id as a string and a decimal cash amount.
 */
namespace LanreVex.WFApi.Contracts
{
    public class RegisterWorkPlaceCashRequest
    {
        public string WorkPlaceId { get; set; }
        public decimal Amount { get; set; }
    }
}
