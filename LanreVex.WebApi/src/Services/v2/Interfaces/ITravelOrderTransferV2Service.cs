/*
 * Declares filtering travel orders for transfer and creating a transfer from a request.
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
