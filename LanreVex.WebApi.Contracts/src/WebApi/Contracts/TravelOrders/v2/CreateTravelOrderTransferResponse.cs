/*
 * Outcome of a travel order transfer, given as a success flag and a message.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class CreateTravelOrderTransferResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
