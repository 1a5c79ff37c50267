/*
 * Serves travel-order cash-register data by delegating to the cash-register, cash-register-item,
 * person and system-parameter managers. Most methods pass their arguments straight through and
 * materialize the results as lists. Two methods add work of their own. Cash-register listings are
 * enriched with the referent person's photo, letter avatar and full name. The distribution query
 * receives a flag computed from the system localization.
 */
using Microsoft.Extensions.Logging;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System;

namespace LanreVex.WebApi.Services.v2.Implementations
{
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

        public List<TravelOrderCashRegister> GetCashRegistersForTravelOrder(string travelOrderAcKey)
        {
            // Each returned register is changed in place and the same objects are returned, with
            // one person lookup per register that has a numeric referent.
            var cashRegisters = _cashRegisterManager.GetCashRegistersForTravelOrder(travelOrderAcKey);

            var mappedCashRegisters = cashRegisters.Select(cashRegister =>
            {
                // The referent is treated as an integer user id; empty or non-numeric values leave
                // the register without a photo, avatar or name.
                if (!string.IsNullOrEmpty(cashRegister.Referent) && int.TryParse(cashRegister.Referent, out var referentUserId))
                {
                    var referent = _vhrPrsnManager.GetByUserId(referentUserId);
                    
                    if (referent != null)
                    {
                        cashRegister.ProfilePhoto = ImageHelper.GetOptimalSizeImage(referent.AcIcon);
                        cashRegister.Avatar = ImageHelper.GetWorkerLetterAvatar(referent.AcWorker, referent.AcName, referent.AcSurname);
                        // Missing parts become empty and the result is trimmed, so a person with
                        // only a surname gets "Surname" with no leading space.
                        cashRegister.FullName = $"{referent.AcName ?? string.Empty} {referent.AcSurname ?? string.Empty}".Trim();
                    }
                }

                return cashRegister;
            }).ToList();

            return mappedCashRegisters;
        }

        public List<TravelOrderCashRegisterPosition> GetCashRegisterItemsForTravelOrder(string travelOrderAcKey, string cashRegisterAcKey)
        {
            // The manager takes the cash-register key first and the travel-order key second, the
            // reverse of this method's parameter order.
            var items = _cashRegisterItemManager.GetItemsForTravelOrder(cashRegisterAcKey, travelOrderAcKey);
            return items.ToList();
        }

        public TravelOrderCashRegisterDistributionResponse GetTravelOrderCashRegisterDistribution(string travelOrderAcKey, string currency = null)
        {
            // SingleOrDefault expects at most one parameter row and throws if there are more; only
            // a parsed value equal to Localization.Code.SI sets the flag.
            var localization = Localization.Parse(_tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());
            var isSlovenian = localization == Localization.Code.SI;
            var response = _cashRegisterManager.GetTravelOrderCashRegisterDistribution(travelOrderAcKey, currency, isSlovenian);
            return response;
        }

        public CashRegisterDocumentTypeLookupResponse GetCashRegisterDocumentTypesForTravelOrder(string travelOrderAcKey)
        {
            var types = _cashRegisterManager.GetCashRegisterDocumentTypesForTravelOrder(travelOrderAcKey).ToList();
            // Materialized with ToList so the response holds a fixed list rather than a deferred
            // query.
            return new CashRegisterDocumentTypeLookupResponse { DocumentTypes = types };
        }

        public CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderCashRegisterExpenditure(string travelOrderAcKey, CreateTravelOrderCashRegisterExpenditureRequest request, int userId)
        {
            return _cashRegisterManager.CreateTravelOrderCashRegisterExpenditure(travelOrderAcKey, request, userId);
        }

        public List<TravelOrderDomesticPayOrder> GetDomesticPayOrdersForTravelOrder(string travelOrderAcKey)
        {
            return _cashRegisterManager.GetDomesticPayOrdersForTravelOrder(travelOrderAcKey).ToList();
        }

        public CreatePaymentOrderResponse CreatePaymentOrder(string travelOrderAcKey, CreatePaymentOrderRequest request, int userId)
        {
            return _cashRegisterManager.CreatePaymentOrder(travelOrderAcKey, request, userId);
        }
    }
}
