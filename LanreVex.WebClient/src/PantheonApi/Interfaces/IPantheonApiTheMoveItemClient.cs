/*
 * Declares an asynchronous, stateless client contract returning PaMoveItem values and item
 * request/response types. Every member takes a token first. Items are named by acKey alone, by the
 * pair acKey and anNo, or by a request object.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiTheMoveItemClient
    {
        Task<PagedResult<PaMoveItem>> GetAsync(string token, PagedRequest data);
        /// <summary>
        /// GetByIdAsync, GetPriceChangeItemByIdAsync and GetInventoryItemByIdAsync each take acKey
        /// plus the int anNo and return one PaMoveItem. GetPriceChangeItemsByAcKeyAsync and
        /// GetInventoryItemsByAcKeyAsync take acKey alone and return a List.
        /// </summary>
        Task<PaMoveItem> GetByIdAsync(string token, string acKey, int anNo);
        Task<List<PaMoveItem>> GetByAcKeyAsync(string token, GetIdentItemsByAcKey model);
        Task<List<PaMoveItem>> GetFilteredAsync(string token, string search);
        Task<InvoiceItemCreateDataResponse> AddInvoiceItemAsync(string token, InvoiceItemCreateData data);
        Task<InvoiceItemRemoveDataResponse> RemoveInvoiceItemAsync(string token, InvoiceItemRemoveData data);
        Task<InvoiceItemUpdateDataResponse> UpdateInvoiceItemAsync(string token, InvoiceItemUpdateData data);
        Task<List<PaMoveItem>> GetPriceChangeItemsByAcKeyAsync(string token, string acKey);
        Task<PaMoveItem> GetPriceChangeItemByIdAsync(string token, string acKey, int anNo);
        Task<List<PaMoveItem>> GetInventoryItemsByAcKeyAsync(string token, string acKey);
        Task<PaMoveItem> GetInventoryItemByIdAsync(string token, string acKey, int anNo);
        /// <summary>
        /// This takes and returns the same types as UpdateInvoiceItemAsync, so one request builder
        /// can serve both.
        /// </summary>
        Task<InvoiceItemUpdateDataResponse> UpdateInventoryItemAsync(string token, InvoiceItemUpdateData data);
        /// <summary>
        /// The return type is the same InventoryGetAllowedShortageRequest type that is passed in.
        /// </summary>
        Task<InventoryGetAllowedShortageRequest> GetAllowedInventoryShortageValuesAsync(string token, InventoryGetAllowedShortageRequest data);
        Task<List<PaMoveItem>> GetTransferItemsByAcKey(string token, string acKey);
        Task<List<PaMoveItem>> GetCancelInvoiceIdentsAsync(string token, string acKey);
        Task<bool> MoveItemChgWayOfSale(string token, MoveItemChgWayOfSaleRequest data);
    }
}
