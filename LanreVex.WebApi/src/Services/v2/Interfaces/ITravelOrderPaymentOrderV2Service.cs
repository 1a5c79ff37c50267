/*
 * Declares payment order reads and writes for one travel order, keyed by travelOrderAcKey. It
 * reuses the cash register position, distribution, document type and response types, and its
 * writes take the acting userId.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderPaymentOrderV2Service
    {
        List<TravelOrderPaymentOrder> GetPaymentOrdersForTravelOrder(string travelOrderAcKey);

        List<TravelOrderCashRegisterPosition> GetPaymentOrderItemsForTravelOrder(string travelOrderAcKey, string paymentOrderAcKey);

        /// <summary>
        /// Currency defaults to null, so callers may omit it.
        /// </summary>
        TravelOrderCashRegisterDistributionResponse GetTravelOrderPaymentOrderDistribution(string travelOrderAcKey, string currency = null);

        CashRegisterDocumentTypeLookupResponse GetPaymentOrderDocumentTypesForTravelOrder(string travelOrderAcKey);

        /// <summary>
        /// Returns the same response type as cash register expenditure creation, though it takes a
        /// final payment request.
        /// </summary>
        CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderFinalPayment(string travelOrderAcKey, CreateTravelOrderFinalPaymentRequest request, int userId);

        CreatePaymentOrderResponse CreatePaymentOrder(string travelOrderAcKey, CreatePaymentOrderRequest request, int userId);

        /// <summary>
        /// Returns TravelOrderDomesticPayOrder items, unlike GetPaymentOrdersForTravelOrder.
        /// </summary>
        List<TravelOrderDomesticPayOrder> GetPaymentOrdersForTravelOrderVI(string travelOrderAcKey);
    }
}
