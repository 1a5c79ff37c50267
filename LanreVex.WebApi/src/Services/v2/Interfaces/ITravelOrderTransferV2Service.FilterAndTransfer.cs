/*
 * Filters travel orders with a request and creates a transfer from another request. Neither call
 * takes a userId.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderTransferV2Service
    {
        TravelOrderTransferFilterResponse FilterTravelOrders(TravelOrderTransferFilterRequest request);
        CreateTravelOrderTransferResponse CreateTransfer(CreateTravelOrderTransferRequest request);
    }
}
