using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using SELTATIX.Contracts.Enums;

namespace LanreVex.WebApi.Services.v2.Implementations;

/// <summary>
/// Thin layer over the cash register managers. Only the payment order list adds data of its own,
/// filling in the referent's photo, avatar and full name.
/// </summary>
public class TravelOrderPaymentOrderV2Service(ILogger<TravelOrderPaymentOrderV2Service> logger, 
    ICashRegisterManager cashRegisterManager, ICashRegisterItemManager cashRegisterItemManager,
    IvhrPrsnManager vhrPrsnManager, ITPaSysParamSysManager tPaSysParamSysManager) 
    : ITravelOrderPaymentOrderV2Service
{
    private readonly ILogger<TravelOrderPaymentOrderV2Service> _logger = logger;
    private readonly ICashRegisterManager _cashRegisterManager = cashRegisterManager;
    private readonly ICashRegisterItemManager _cashRegisterItemManager = cashRegisterItemManager;
    private readonly IvhrPrsnManager _vhrPrsnManager = vhrPrsnManager;
    private readonly ITPaSysParamSysManager _tPaSysParamSysManager = tPaSysParamSysManager;

    /// <summary>
    /// Retrieves a list of payment orders for a given travel order.
    /// </summary>
    /// <param name="travelOrderAcKey">Travel order acKey.</param>
    /// <returns>List of TravelOrderPaymentOrder.</returns>
    public List<TravelOrderPaymentOrder> GetPaymentOrdersForTravelOrder(string travelOrderAcKey)
    {
        var paymentOrders = _cashRegisterManager.GetPaymentOrdersForTravelOrder(travelOrderAcKey);
        
        // Sets properties on the objects the manager returned and hands back those same objects.
        var enrichedPaymentOrders = paymentOrders.Select(paymentOrder =>
        {
            // Referent is read as a numeric user id. An empty or non-numeric value such as "ABC"
            // leaves photo, avatar and name unset instead of failing.
            if (!string.IsNullOrEmpty(paymentOrder.Referent) && int.TryParse(paymentOrder.Referent, out int userId))
            {
                // One lookup per order, so a user who is referent on several orders is looked up
                // once for each of them.
                var employee = _vhrPrsnManager.GetByUserId(userId);
                if (employee != null)
                {
                    paymentOrder.ProfilePhoto = ImageHelper.GetOptimalSizeImage(employee.AcIcon);
                    paymentOrder.Avatar = ImageHelper.GetWorkerLetterAvatar(employee.AcWorker, employee.AcName, employee.AcSurname);

                    // Missing name parts become empty and Trim removes the leftover space. Name
                    // "Ana" with no surname gives "Ana"; both missing gives an empty string.
                    paymentOrder.FullName = ((employee.AcName ?? string.Empty) + " " + (employee.AcSurname ?? string.Empty)).Trim();
                }
            }
            return paymentOrder;
        }).ToList();
        
        return enrichedPaymentOrders;
    }

    /// <summary>
    /// Retrieves a list of payment orders items for a given cash register ID.
    /// </summary>
    /// <param name="travelOrderAcKey">Travel order acKey to restrict items to the current travel order.</param>
    /// <param name="paymentOrderAcKey">Cash register acKey (e.g. inbound payment order key).</param>
    public List<TravelOrderCashRegisterPosition> GetPaymentOrderItemsForTravelOrder(string travelOrderAcKey, string paymentOrderAcKey)
    {
        var positions = _cashRegisterItemManager.GetItemsForTravelOrder(paymentOrderAcKey, travelOrderAcKey);
        // ToList runs the query here, so the caller gets a fixed list rather than a deferred
        // sequence.
        return positions.ToList();
    }

    /// <summary>
    /// Distribution = for each (currency, cash register) whether a payment order or slip for return should be proposed. For travel orders: payment order when final amount &gt; sum already paid for that currency; slip for return when final amount &lt; sum paid.
    /// </summary>
    public TravelOrderCashRegisterDistributionResponse GetTravelOrderPaymentOrderDistribution(string travelOrderAcKey, string? currency = null)
    {
        // SingleOrDefault expects at most one system parameter row; more than one row throws.
        var localization = Localization.Parse(_tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());
        // Only the Local code sets the flag; every other localization passes false.
        var munLocal = localization == Localization.Code.Local;
        var result = _cashRegisterManager.GetTravelOrderPaymentOrderDistribution(travelOrderAcKey, currency, munLocal);

        return result;
    }

    /// <summary>
    /// Gets document types (acType=H) for the company linked to the travel order. Returns only the list of types; client selects and sends the code when creating.
    /// </summary>
    public CashRegisterDocumentTypeLookupResponse GetPaymentOrderDocumentTypesForTravelOrder(string travelOrderAcKey)
    {
        var types = _cashRegisterManager.GetPaymentOrderDocumentTypesForTravelOrder(travelOrderAcKey).ToList();
        return new CashRegisterDocumentTypeLookupResponse { DocumentTypes = types };
    }

    /// <summary>
    /// Creates a new payment order from the final payment screen.
    /// </summary>
    /// <param name="travelOrderAcKey">Travel order acKey</param>
    /// <param name="request">Final payment request data</param>
    /// <param name="userId">User ID from token</param>
    public CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderFinalPayment(string travelOrderAcKey, CreateTravelOrderFinalPaymentRequest request, int userId)
    {
        return _cashRegisterManager.CreateTravelOrderFinalPayment(travelOrderAcKey, request, userId);
    }

    /// <summary>
    /// Creates a new payment order from the distribution screen.
    /// </summary>
    /// <param name="travelOrderAcKey">Travel order acKey</param>
    /// <param name="request">Payment order request data</param>
    /// <param name="userId">User ID from token</param>
    public CreatePaymentOrderResponse CreatePaymentOrder(string travelOrderAcKey, CreatePaymentOrderRequest request, int userId)
    {
        return _cashRegisterManager.CreatePaymentOrderForPaymentOrder(travelOrderAcKey, request, userId);
    }

    /// <summary>
    /// Returns foreign travel order payment orders (vHE_CashReg) for the given travel order.
    /// </summary>
    public List<TravelOrderDomesticPayOrder> GetPaymentOrdersForTravelOrderVI(string travelOrderAcKey)
    {
        var paymentOrders = _cashRegisterManager.GetPaymentOrdersForTravelOrderVI(travelOrderAcKey);
        return paymentOrders.ToList();
    }
}
