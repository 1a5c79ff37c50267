/*
 * Lists, prepares defaults for and creates travel order value returns, and looks up their document
 * types.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderValueReturnV2Service
    {
        List<TravelOrderValueReturn> GetTravelOrderValueReturns(string travelOrderAcKey);
        /// <summary>
        /// Through this interface, an omitted currency is passed as null.
        /// </summary>
        TravelOrderValueReturnDefaultDataResponse GetTravelOrderValueReturnDefaultData(string travelOrderAcKey, string currency = null);
        /// <summary>
        /// Creation takes the travel order key, the request and the caller's userId.
        /// </summary>
        CreateTravelOrderValueReturnResponse CreateTravelOrderValueReturn(string travelOrderAcKey, CreateTravelOrderValueReturnRequest request, int userId);
        CashRegisterDocumentTypeLookupResponse GetValueReturnDocumentTypesForTravelOrder(string travelOrderAcKey);
    }
}
