/*
 * Declares cash register reads and writes for one travel order, always identified by its
 * travelOrderAcKey. Items, distribution and document types feed the expenditure and payment order
 * creation calls, which take the acting userId.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderCashRegisterV2Service
    {
        List<TravelOrderCashRegister> GetCashRegistersForTravelOrder(string travelOrderAcKey);

        /// <summary>
        /// Items are scoped by both the travel order and the cash register key.
        /// </summary>
        List<TravelOrderCashRegisterPosition> GetCashRegisterItemsForTravelOrder(string travelOrderAcKey, string cashRegisterAcKey);

        /// <summary>
        /// Currency defaults to null, so callers may omit it.
        /// </summary>
        TravelOrderCashRegisterDistributionResponse GetTravelOrderCashRegisterDistribution(string travelOrderAcKey, string currency = null);

        CashRegisterDocumentTypeLookupResponse GetCashRegisterDocumentTypesForTravelOrder(string travelOrderAcKey);

        /// <summary>
        /// Creation takes the travel order key, a request and the acting userId.
        /// </summary>
        CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderCashRegisterExpenditure(string travelOrderAcKey, CreateTravelOrderCashRegisterExpenditureRequest request, int userId);

        List<TravelOrderDomesticPayOrder> GetDomesticPayOrdersForTravelOrder(string travelOrderAcKey);

        CreatePaymentOrderResponse CreatePaymentOrder(string travelOrderAcKey, CreatePaymentOrderRequest request, int userId);
    }
}
