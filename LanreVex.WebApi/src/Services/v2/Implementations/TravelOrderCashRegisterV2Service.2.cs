using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using SELTATIX.Contracts.Enums;

namespace LanreVex.WebApi.Services.v2.Implementations;

/// <summary>
/// Service for travel orders' cash register
/// </summary>
public class TravelOrderCashRegisterV2Service : ITravelOrderCashRegisterV2Service
{
    private readonly ILogger<TravelOrderCashRegisterV2Service> _logger;
    private readonly ICashRegisterManager _cashRegisterManager;
    private readonly ICashRegisterItemManager _cashRegisterItemManager;
    private readonly IvhrPrsnManager _vhrPrsnManager;
    private readonly ITPaSysParamSysManager _tPaSysParamSysManager;

    public TravelOrderCashRegisterV2Service(
        ILogger<TravelOrderCashRegisterV2Service> logger,
        ICashRegisterManager cashRegisterManager,
        ICashRegisterItemManager cashRegisterItemManager,
        IvhrPrsnManager vhrPrsnManager,
        ITPaSysParamSysManager tPaSysParamSysManager)
    {
        _logger = logger;
        _cashRegisterManager = cashRegisterManager;
        _cashRegisterItemManager = cashRegisterItemManager;
        _vhrPrsnManager = vhrPrsnManager;
        _tPaSysParamSysManager = tPaSysParamSysManager;
    }

    /// <summary>
    /// Retrieves cash register data for a specific travel order
    /// </summary>
    public List<TravelOrderCashRegister> GetCashRegistersForTravelOrder(string travelOrderAcKey)
    {
        var cashRegisters = _cashRegisterManager.GetCashRegistersForTravelOrder(travelOrderAcKey);

        // Enhance each cash register with the referent's worker data
        var result = cashRegisters.Select(cashRegister =>
        {
            // Parse Referent as int and get worker data
            if (!string.IsNullOrEmpty(cashRegister.Referent) && int.TryParse(cashRegister.Referent, out var userId))
            {
                var vhrPrsn = _vhrPrsnManager.GetByUserId(userId);
                if (vhrPrsn != null)
                {
                    // Photo, letter avatar and name are set directly on the returned object, so
                    // the caller gets the enriched entry.
                    cashRegister.ProfilePhoto = ImageHelper.GetOptimalSizeImage(vhrPrsn.AcIcon);
                    cashRegister.Avatar = ImageHelper.GetWorkerLetterAvatar(vhrPrsn.AcWorker, vhrPrsn.AcName, vhrPrsn.AcSurname);
                    // Null name parts become empty and Trim removes the extra space, so a missing
                    // surname gives just the first name.
                    cashRegister.FullName = $"{vhrPrsn.AcName ?? string.Empty} {vhrPrsn.AcSurname ?? string.Empty}".Trim();
                }
            }

            return cashRegister;
        }).ToList();

        return result;
    }

    /// <summary>
    /// Retrieves cash register items for a specific travel order and cash register
    /// </summary>
    public List<TravelOrderCashRegisterPosition> GetCashRegisterItemsForTravelOrder(string travelOrderAcKey, string cashRegisterAcKey)
    {
        // The manager takes the cash register key first, then the travel order key, the reverse of
        // this method's order.
        var cashRegisterItems = _cashRegisterItemManager.GetItemsForTravelOrder(cashRegisterAcKey, travelOrderAcKey);
        return cashRegisterItems.ToList();
    }

    /// <summary>
    /// Retrieves total distribution of travel order's money from cash register
    /// </summary>
    public TravelOrderCashRegisterDistributionResponse GetTravelOrderCashRegisterDistribution(string travelOrderAcKey, string? currency = null)
    {
        // handle foreign language from tPaSysParamSys
        var localizationRaw = _tPaSysParamSysManager.Get()
            .Select(p => p.AcLocalization)
            .SingleOrDefault();
        var localization = Localization.Parse(localizationRaw);
        // The foreign-language flag is passed on so the manager can choose how to show the
        // distribution.
        var isForeignLanguage = localization == Localization.Code.ForeignLanguages;

        // A null currency is passed through unchanged to the manager.
        var distribution = _cashRegisterManager.GetTravelOrderCashRegisterDistribution(travelOrderAcKey, currency, isForeignLanguage);
        return distribution;
    }

    /// <summary>
    /// Retrieves document types applicable for cash register based on travel order data
    /// </summary>
    public CashRegisterDocumentTypeLookupResponse GetCashRegisterDocumentTypesForTravelOrder(string travelOrderAcKey)
    {
        var documentTypes = _cashRegisterManager.GetCashRegisterDocumentTypesForTravelOrder(travelOrderAcKey).ToList();
        return new CashRegisterDocumentTypeLookupResponse { DocumentTypes = documentTypes };
    }

    /// <summary>
    /// Creates travel order cash register expenditure
    /// </summary>
    public CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderCashRegisterExpenditure(string travelOrderAcKey, CreateTravelOrderCashRegisterExpenditureRequest request, int userId)
    {
        var result = _cashRegisterManager.CreateTravelOrderCashRegisterExpenditure(travelOrderAcKey, request, userId);
        return result;
    }

    /// <summary>
    /// Retrieves domestic pay orders for a specific travel order
    /// </summary>
    public List<TravelOrderDomesticPayOrder> GetDomesticPayOrdersForTravelOrder(string travelOrderAcKey)
    {
        return _cashRegisterManager.GetDomesticPayOrdersForTravelOrder(travelOrderAcKey).ToList();
    }

    /// <summary>
    /// Creates pay order  for travel order
    /// </summary>
    public CreatePaymentOrderResponse CreatePaymentOrder(string travelOrderAcKey, CreatePaymentOrderRequest request, int userId)
    {
        var result = _cashRegisterManager.CreatePaymentOrder(travelOrderAcKey, request, userId);
        return result;
    }
}
