/*
 * Declares an asynchronous, stateless client contract centred on PaOrder and PaOrderItem, with
 * each member taking a token first. Several members repeat names from the move client. Some keep
 * identical signatures, such as SaveNote and GetLastInsertedUnfiscalizedInvoice, so one
 * implementing method can satisfy both interfaces. Others keep the parameters but change the
 * result type, such as GetByIdAsync, GetCancelInvoiceIdentsAsync and GetByDoc1orDoc2.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiTheOrderClient
    {
        Task<PagedResult<PaOrder>> GetAsync(string token, PaOrderListRequest data);
        /// <summary>
        /// This has the same (string, string) parameters as the move client's GetByIdAsync but
        /// returns PaOrder. A class implementing both interfaces must implement one of them
        /// explicitly.
        /// </summary>
        Task<PaOrder> GetByIdAsync(string token, string id);
        Task<List<PaOrderItem>> GetItemsByIdAsync(string token, GetIdentItemsByAcKey model);
        Task<OrderChangeResponse> UpdateIdentTotalPrice(string token, OrderIdentChangePrice model);
        Task<bool> Delete(string token, string id, string type);
        /// <summary>
        /// fromCalendar has no default, so every caller must state it.
        /// </summary>
        Task<OrderChangeResponse> DeleteItem(string token, string id, int anNo, bool fromCalendar);
        Task<OrderChangeResponse> UpdateItem(string token, PaOrderItem model);
        Task<bool> UpdateOrderStatus(string token, string acKey, string status);
        Task<OrderChangeResponse> Save(string token, PaOrder model);
        Task<InvoiceFiscalizationResponse> FiscalizeOrder(string token, string acKey);
        Task<OrderCreateDocumentResponseData> CreateNewDocument(string token, OrderCreateNewDocumentRequest model);
        Task<List<PaTransferStatistic>> GetTransferStatistic(string token);
        Task<bool> CreateFromOrderUpdateDate(string token, CreateFromOrderUpdateDate model);
        Task<MoveGetOutSumResponse> CheckForOrderTaxReverseItems(string token, MoveGetOutSumRequest data);
        Task<CanDeleteOrderResponse> OrderCheckForDelete(string token, string acKey, string type, int? anNo);
        Task<MoveGetOutSumResponse> ChangeOrderCurrency(string token, ChangeMoveCurrencyRequest data);
        /// <summary>
        /// filterSubjectId is an extra string with no default, so callers pass it, or null, on
        /// every call.
        /// </summary>
        Task<string> GetNextAcKey(string token, string acKey, string docType, string filterSubjectId);
        Task<string> GetPrevAcKey(string token, string acKey, string docType, string filterSubjectId);
        Task<OrderCalendarResponse> GetOrdersByDate(string token, OrderCalendarRequest calendarRequest);
        /// <summary>
        /// This returns the raw HttpResponseMessage rather than a typed result. The caller has to
        /// read its status and content itself and owns the object, which implements IDisposable.
        /// </summary>
        Task<HttpResponseMessage> UpdateCalendar(string token, OrderCalendarData calendarData);
        Task<IEnumerable<FixedAsset>> GetFixedAssets(string token);

        Task<InvoiceCancelResponseData> CancelOrderAsync(string token, InvoiceCancelData data);
        Task<List<PaCancelInvoiceData>> GetFilteredCancelOrdersAsync(string token, string search, string orderType);
        /// <summary>
        /// The move item client declares the same parameters under this name but returns
        /// List&lt;PaMoveItem&gt;, so the two cannot share one implementing method.
        /// </summary>
        Task<List<PaOrderItem>> GetCancelInvoiceIdentsAsync(string token, string acKey);
        Task<PaOrderItem> GetIdentById(string token, string acKey, int anNo);
        Task<string> GetLastInsertedUnfiscalizedInvoice(string token, string docType);
        Task<bool> SaveNote(string token, SaveNoteModel data);
        Task<DuplicateResponse> DuplicateOrder(string token, string acKey);
        Task<bool> OrderChaPriceClass(string token, RecalculateMoveItemsPrices data);
        Task<string> GetOrderSettingsForUser(string token, string docType);
        Task<bool> CheckIfWorkerInUse(string token, InvoiceIdentInputCheckModel checkModel);
        Task<IEnumerable<Select2Response>> GetFixedAssetDropdownValues(string token, string searchTerm);
        Task<List<PaOrder>> GetByDoc1orDoc2(string token, GetBySubjectAndDoc data);
    }
}
