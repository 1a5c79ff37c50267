/*
 * Defines payment order operations for a travel order: lists, items, distribution, document types,
 * a final payment, payment order creation and a separate domestic list. It reuses cash register
 * contract types for items, distribution, document types and final payment results.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderPaymentOrderV2Service
    {
        List<TravelOrderPaymentOrder> GetPaymentOrdersForTravelOrder(string travelOrderAcKey);
        List<TravelOrderCashRegisterPosition> GetPaymentOrderItemsForTravelOrder(string travelOrderAcKey, string paymentOrderAcKey);
        /// <summary>
        /// Returns the cash register distribution response type; currency defaults to null through
        /// this interface.
        /// </summary>
        TravelOrderCashRegisterDistributionResponse GetTravelOrderPaymentOrderDistribution(string travelOrderAcKey, string currency = null);
        CashRegisterDocumentTypeLookupResponse GetPaymentOrderDocumentTypesForTravelOrder(string travelOrderAcKey);
        /// <summary>
        /// The request type is specific to final payments, but the response type is the one used
        /// for cash register expenditures.
        /// </summary>
        CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderFinalPayment(string travelOrderAcKey, CreateTravelOrderFinalPaymentRequest request, int userId);
        CreatePaymentOrderResponse CreatePaymentOrder(string travelOrderAcKey, CreatePaymentOrderRequest request, int userId);
        /// <summary>
        /// Returns TravelOrderDomesticPayOrder items, unlike GetPaymentOrdersForTravelOrder above.
        /// </summary>
        List<TravelOrderDomesticPayOrder> GetPaymentOrdersForTravelOrderVI(string travelOrderAcKey);
    }
}
