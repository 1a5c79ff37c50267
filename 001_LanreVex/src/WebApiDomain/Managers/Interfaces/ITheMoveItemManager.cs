/*
 * Contract for THeMoveItem document lines keyed by acKey and AnNo: paged, filtered and
 * per-document reads, invoice item create, remove and update through request and response
 * contracts, price change and inventory views, issued bills, and transfer, duplication and
 * way-of-sale changes.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheMoveItemManager
    {
        PagedResult<THeMoveItem> Get(PagedRequest data);

        IQueryable<THeMoveItem> GetByAcKey(string acKey);

        List<MoveItemWithExcise> GetByAcKeyWithExcise(string acKey);

        THeMoveItem GetById(string acKey, int anNo);

        IQueryable<THeMoveItem> GetFiltered(string search);

        InvoiceItemCreateDataResponse AddInvoiceItem(InvoiceItemCreateData data);

        InvoiceItemRemoveDataResponse RemoveInvoiceItem(InvoiceItemRemoveData data);

        InvoiceItemUpdateDataResponse UpdateInvoiceItem(InvoiceItemUpdateData data);

        IQueryable<VHeMoveItemChgPrice> GetPriceChangeDataByAcKey(string acKey);

        VHeMoveItemChgPrice GetPriceChangeItemById(string acKey, int anNo);

        bool HasDupplicates(string acKey);

        VHeMoveItemIsSerialNo GetInventoryItemById(string acKey, int anNo);

        /// <summary>
        /// Takes and returns the same InventoryGetAllowedShortageRequest type.
        /// </summary>
        InventoryGetAllowedShortageRequest GetAllowedInventoryShortageValues(InventoryGetAllowedShortageRequest data);

        PagedResultIssuedBills<THeMoveItem> GetIssuedBillsDetailed(IssuedBillsDetailedRequest data);

        /// <summary>
        /// Unlike the invoice item calls, this takes the acting user id separately and still
        /// returns the invoice create response.
        /// </summary>
        InvoiceItemCreateDataResponse MoveItemNewPoz(TransferItemCreateData data, int userId);
        THeMoveItem GetByAcKeyVatCalcReceiver(string acKey);
        THeMoveItem GetByAcKeyVatTrCalcReceiver(string acKey);
        List<PaMoveItem> GetCancelInvoiceIdents(string acKey);

        /// <summary>
        /// Takes source and target document keys plus a user id.
        /// </summary>
        void DuplicateItems(string acKeyFrom, string acKeyTo, int userId);

        void MoveItemChgWayOfSale(string acKey, string type, string wayOfSale, int userId);
    }
}
