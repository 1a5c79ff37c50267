/*
 * Groups travel order cash register operations: register and item lists, distribution, document
 * type lookup, expenditure creation and domestic payment orders. Every call is keyed by a
 * travelOrderAcKey, and creation calls also take a userId.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderCashRegisterV2Service
    {
        List<TravelOrderCashRegister> GetCashRegistersForTravelOrder(string travelOrderAcKey);
        /// <summary>
        /// The cashRegisterAcKey narrows the items to a single register of the travel order.
        /// </summary>
        List<TravelOrderCashRegisterPosition> GetCashRegisterItemsForTravelOrder(string travelOrderAcKey, string cashRegisterAcKey);
        /// <summary>
        /// Through this interface, an omitted currency is passed as null.
        /// </summary>
        TravelOrderCashRegisterDistributionResponse GetTravelOrderCashRegisterDistribution(string travelOrderAcKey, string currency = null);
        CashRegisterDocumentTypeLookupResponse GetCashRegisterDocumentTypesForTravelOrder(string travelOrderAcKey);
        /// <summary>
        /// Combines the travel order key, the request and the caller's userId.
        /// </summary>
        CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderCashRegisterExpenditure(string travelOrderAcKey, CreateTravelOrderCashRegisterExpenditureRequest request, int userId);
        List<TravelOrderDomesticPayOrder> GetDomesticPayOrdersForTravelOrder(string travelOrderAcKey);
        CreatePaymentOrderResponse CreatePaymentOrder(string travelOrderAcKey, CreatePaymentOrderRequest request, int userId);
    }
}
