using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICashRegisterManager
    {
        /// <summary>
        /// The userId passed to the paged queries lets results depend on the calling user, and both
        /// the register and report lists share the same search contract.
        /// </summary>
        PagedResult<CashRegisterResponse> GetPagedResults(CashRegisterSearch search,int userId);
        PagedResult<CashReportResponse> GetReportPagedResults(CashRegisterSearch search, int userId);
        /// <summary>
        /// GetByAcKey returns the document contract while GetEntityByAcKey returns the stored
        /// entity, so callers choose the shape they need by key.
        /// </summary>
        CashRegDocument GetByAcKey(string acKey);
        THeCashReg GetEntityByAcKey(string acKey);
        /// <summary>
        /// Add returns the stored entity, so the caller can read values set while saving.
        /// </summary>
        THeCashReg Add(CashRegDocument document, int userId);
        void Update(CashRegDocument document, int userId);
        /// <summary>
        /// Two overloads take either a key or an already loaded entity, and exceptQid names one row
        /// that the value update skips.
        /// </summary>
        void UpdateValue(string acKey, int exceptQid, int userId);
        void UpdateValue(THeCashReg cashReg, int exceptQid, int userId);
        
        string GetLinkedAcKey(string acKey);

        void Delete(string acKey, int userId);

        IEnumerable<CashReceipt> GetCashReceipts(string type, string searchTerm);
        IEnumerable<LookupItemResponse> GetPaymentMethods();

        /// <summary>
        /// isPrevious picks the direction of the neighbouring document within the given document
        /// type.
        /// </summary>
        string GetNeighbour(string acKey, string docType, bool isPrevious);
        /// <summary>
        /// The key of the document and the key of its linked document are passed together with a
        /// type.
        /// </summary>
        void DeleteBPBI(string acKey, string acLnkKey, string type);
        
        /// <summary>
        /// Dobavljanje blagajničkih izvještaja (Blagajnički primitci i Blagajnički izdatci) evidentiranih za nalog za putovanje
        /// </summary>
        public IEnumerable<TravelOrderCashRegister> GetCashRegistersForTravelOrder(string travelOrderAcKey);

        /// <summary>
        /// Dobavljanje isplatnica evidentiranih za nalog za putovanje
        /// </summary>
        public IEnumerable<TravelOrderPaymentOrder> GetPaymentOrdersForTravelOrder(string travelOrderAcKey);
        
        /// <summary>
        /// Dobavljanje podataka o raplodjeli blagajničkog primitka/izdatka naloga za putovanje.
        /// Ovdje se vraćaju samo isplate i inicijalni primitak ili nezavršeni blagajnički izvještaj.
        /// </summary>
        /// <param name="currency">Ako se postavi na valutu naloga, dobit će se samo te isplate</param>
        /// <param name="includeItems">False may be used as optimization - setting this to false does not load items (isplate)</param>
        public TravelOrderCashRegisterDistributionResponse GetTravelOrderCashRegisterDistribution(string travelOrderAcKey, string? currency = null, bool includeItems = true);

        /// <summary>
        /// Dobavljanje podataka o raplodjeli uplatnice/isplatnice naloga za putovanje.
        /// Ovdje se vraćaju samo isplate i uplata za naknadu obrašuna putnih troškova.
        /// </summary>
        /// <param name="currency">Ako se postavi na valutu naloga, dobit će se samo te isplate</param>
        /// <param name="includeItems">False may be used as optimization - setting this to false does not load items (isplate)</param>
        public TravelOrderCashRegisterDistributionResponse GetTravelOrderPaymentOrderDistribution(string travelOrderAcKey, string? currency = null, bool includeItems = true);

        /// <summary>
        /// Zadane stvari vezane uz povrat viška
        /// </summary>
        public TravelOrderValueReturnDefaultDataResponse GetTravelOrderValueReturnDefaultData(string travelOrderAcKey, string? currency = null);
        
        /// <summary>
        /// Each travel-order flow (cash register, payment order, value return) has its own list of
        /// document types and its own default.
        /// </summary>
        IEnumerable<LookupItemResponse> GetCashRegisterDocumentTypesForTravelOrder(string travelOrderAcKey);
        IEnumerable<LookupItemResponse> GetPaymentOrderDocumentTypesForTravelOrder(string travelOrderAcKey);
        IEnumerable<LookupItemResponse> GetValueReturnDocumentTypesForTravelOrder(string travelOrderAcKey);

        string GetDefaultCashRegisterDocumentTypeForTravelOrder(string travelOrderAcKey);
        string GetDefaultPaymentOrderDocumentTypeForTravelOrder(string travelOrderAcKey);
        /// <summary>
        /// This default is a separate one from the ordinary payment-order default.
        /// </summary>
        public string GetDefaultPaymentOrderDocumentTypeForShortAboveAllowed(string travelOrderAcKey);
        string GetDefaultValueReturnDocumentTypeForTravelOrder(string travelOrderAcKey);

        /// <summary>
        /// A final payment reuses the expenditure response type, so both creation paths hand back
        /// the same result shape.
        /// </summary>
        CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderCashRegisterExpenditure(string travelOrderAcKey,
            CreateTravelOrderCashRegisterExpenditureRequest request, int userId);
        CreateTravelOrderCashRegisterExpenditureResponse CreateTravelOrderFinalPayment(string travelOrderAcKey,
            CreateTravelOrderFinalPaymentRequest request, int userId);
        CreateTravelOrderValueReturnResponse CreateTravelOrderValueReturn(string travelOrderAcKey,
            CreateTravelOrderValueReturnRequest request, int userId);

        IEnumerable<TravelOrderDomesticPayOrder> GetDomesticPayOrdersForTravelOrder(string travelOrderAcKey);

        IEnumerable<TravelOrderDomesticPayOrder> GetPaymentOrdersForTravelOrderVI(string travelOrderAcKey);

        /// <summary>
        /// Two entry points create a payment order from the same request, one of them for a payment
        /// order.
        /// </summary>
        public CreatePaymentOrderResponse CreatePaymentOrder(string travelOrderAcKey,
            CreatePaymentOrderRequest request, int userId);

        public CreatePaymentOrderResponse CreatePaymentOrderForPaymentOrder(
            string travelOrderAcKey, CreatePaymentOrderRequest request, int userId);
    }
}
