/*
 * Serves payment-order reads and writes for a travel order by delegating to the cash register
 * managers, adding worker display data and a localization flag where needed. Payment order lists
 * are enriched in memory with each referent worker's photo, letter avatar and full name. Item
 * lists, document-type lookups and the domestic variant are passed through as lists. The
 * distribution call first reads the system parameter row to decide whether Croatian rules apply,
 * then hands that flag to the manager. Both create methods forward the request and the calling
 * user's id unchanged and return the manager's response.
 */
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using SELTATIX.Contracts.Enums;
using System.Linq;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class TravelOrderPaymentOrderV2Service : ITravelOrderPaymentOrderV2Service
    {
        private readonly ILogger<TravelOrderPaymentOrderV2Service> _logger;
        private readonly ICashRegisterManager _cashRegisterManager;
        private readonly ICashRegisterItemManager _cashRegisterItemManager;
        private readonly WebApiDomain.Managers.Interfaces.IvhrPrsnManager _vhrPrsnManager;
        private readonly WebApiDomain.Managers.Interfaces.ITPaSysParamSysManager _tPaSysParamSysManager;

        public TravelOrderPaymentOrderV2Service(
             ILogger<TravelOrderPaymentOrderV2Service> logger,
             ICashRegisterManager cashRegisterManager,
             ICashRegisterItemManager cashRegisterItemManager,
             WebApiDomain.Managers.Interfaces.IvhrPrsnManager vhrPrsnManager,
             WebApiDomain.Managers.Interfaces.ITPaSysParamSysManager tPaSysParamSysManager)
        {
            _logger = logger;
            _cashRegisterManager = cashRegisterManager;
            _cashRegisterItemManager = cashRegisterItemManager;
            _vhrPrsnManager = vhrPrsnManager;
            _tPaSysParamSysManager = tPaSysParamSysManager;
        }

        /// <summary>
        /// Returns the manager's payment orders and fills ProfilePhoto, Avatar and FullName on
        /// those same objects when Referent holds the numeric user id of a known worker. Any other
        /// order comes back unchanged.
        /// </summary>
        public List<TravelOrderPaymentOrder> GetPaymentOrdersForTravelOrder(string travelOrderAcKey)
        {
            var data =  _cashRegisterManager.GetPaymentOrdersForTravelOrder(travelOrderAcKey);
            var result = data.Select(paymentOrder =>
            {
                // Referent is read as a user id. "42" looks up the worker with user id 42, while
                // "A12" or an empty value skips the lookup and leaves the display fields as they
                // were.
                if (!string.IsNullOrEmpty(paymentOrder.Referent) && int.TryParse(paymentOrder.Referent, out int paymentOrderNumber))
                {
                    var worker = _vhrPrsnManager.GetByUserId(paymentOrderNumber);
                    if (worker != null)
                    {
                        paymentOrder.ProfilePhoto = ImageHelper.GetOptimalSizeImage(worker.AcIcon);
                        paymentOrder.Avatar = ImageHelper.GetWorkerLetterAvatar(worker.AcWorker, worker.AcName, worker.AcSurname);
                        // Null parts become empty before joining, and Trim drops the stray space.
                        // Name "Ana" with a null surname gives "Ana", and two nulls give an empty
                        // string.
                        paymentOrder.FullName = ((worker.AcName ?? string.Empty) + " " + (worker.AcSurname ?? string.Empty)).Trim();
                    }
                }
                return paymentOrder;
            }).ToList();

            return result;
        }

        public List<TravelOrderCashRegisterPosition> GetPaymentOrderItemsForTravelOrder(string travelOrderAcKey, string paymentOrderAcKey)
        {
            var response = _cashRegisterItemManager.GetItemsForTravelOrder(paymentOrderAcKey, travelOrderAcKey);
            return response.ToList();
        }

        public TravelOrderCashRegisterDistributionResponse GetTravelOrderPaymentOrderDistribution(string travelOrderAcKey, string currency = null)
        {
            // SingleOrDefault throws if the system parameter query yields more than one row. The
            // parsed localization is used only to set the Croatian flag below.
            var localization = Localization.Parse(_tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());
            bool isCroatian = localization == Localization.Code.HR;

            var response = _cashRegisterManager.GetTravelOrderPaymentOrderDistribution(
                travelOrderAcKey,
                currency,
                isCroatian);

            return response;
        }

        /// <summary>
        /// Materializes the manager's document types and wraps them in the lookup response shape
        /// that the value-return service also uses.
        /// </summary>
        public CashRegisterDocumentTypeLookupResponse GetPaymentOrderDocumentTypesForTravelOrder(string travelOrderAcKey)
        {
            var items = _cashRegisterManager
                .GetPaymentOrderDocumentTypesForTravelOrder(travelOrderAcKey)
                .ToList();

            return new CashRegisterDocumentTypeLookupResponse
            {
                DocumentTypes = items
            };
        }


        public CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderFinalPayment(
            string travelOrderAcKey,
            CreateTravelOrderFinalPaymentRequest request,
            int userId)
        {
            var response = _cashRegisterManager.CreateTravelOrderFinalPayment(
                travelOrderAcKey, 
                request, 
                userId);

            return response;
        }

        public CreatePaymentOrderResponse CreatePaymentOrder(
            string travelOrderAcKey,
            CreatePaymentOrderRequest request,
            int userId)
        {
            var response = _cashRegisterManager.CreatePaymentOrderForPaymentOrder(
                travelOrderAcKey,
                request,
                userId);
            return response;
        }

        public List<TravelOrderDomesticPayOrder> GetPaymentOrdersForTravelOrderVI(string travelOrderAcKey)
        {
            return _cashRegisterManager.GetPaymentOrdersForTravelOrderVI(travelOrderAcKey).ToList();
        }
    }
}
