/*
 * Declares travel order value return listing, default data, creation and document types, all keyed
 * by travelOrderAcKey.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderValueReturnV2Service
    {
        List<TravelOrderValueReturn> GetTravelOrderValueReturns(string travelOrderAcKey);
        /// <summary>
        /// Currency defaults to null; creation takes the acting userId.
        /// </summary>
        TravelOrderValueReturnDefaultDataResponse GetTravelOrderValueReturnDefaultData(string travelOrderAcKey, string currency = null);
        CreateTravelOrderValueReturnResponse CreateTravelOrderValueReturn(string travelOrderAcKey, CreateTravelOrderValueReturnRequest request, int userId);
        CashRegisterDocumentTypeLookupResponse GetValueReturnDocumentTypesForTravelOrder(string travelOrderAcKey);
    }
}
