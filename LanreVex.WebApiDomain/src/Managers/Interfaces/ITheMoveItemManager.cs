/*
 * Reads and changes THeMoveItem lines of a move. Lines are identified by the move's acKey plus a
 * line number anNo. Reads come as IQueryable, List or single items, some joined with excise or
 * price-change views. Writes take request objects and return typed responses, or act by key with
 * the acting user id.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheMoveItemManager
    {
        /// <summary>
        /// Returns an already paged PagedResult, unlike the IQueryable reads below.
        /// </summary>
        PagedResult<THeMoveItem> Get(PagedRequest data);

        IQueryable<THeMoveItem> GetByAcKey(string acKey);

        /// <summary>
        /// Materializes a List per acKey, while the single form below adds anNo to pick one line.
        /// </summary>
        List<MoveItemWithExcise> GetByAcKeyWithExcise(string acKey);

        MoveItemWithExcise GetMoveItemWithExcise(string acKey, int anNo);

        /// <summary>
        /// Lines are keyed by acKey and anNo together, so both are needed to address one line.
        /// </summary>
        THeMoveItem GetById(string acKey, int anNo);

        IQueryable<THeMoveItem> GetFiltered(string search);

        InvoiceItemCreateDataResponse AddInvoiceItem(InvoiceItemCreateData data);

        InvoiceItemRemoveDataResponse RemoveInvoiceItem(InvoiceItemRemoveData data);

        /// <summary>
        /// Takes the THeMove header as well as the item data. isCreate defaults to false, so
        /// callers must set it explicitly when updating a line during creation.
        /// </summary>
        InvoiceItemUpdateDataResponse UpdateInvoiceItem(InvoiceItemUpdateData data, THeMove move, int userId, bool isCreate = false);

        IQueryable<VHeMoveItemChgPrice> GetPriceChangeDataByAcKey(string acKey);

        VHeMoveItemChgPrice GetPriceChangeItemById(string acKey, int anNo);

        /// <summary>
        /// Takes only the move key and returns bool.
        /// </summary>
        bool HasDupplicates(string acKey);

        VHeMoveItemIsSerialNo GetInventoryItemById(string acKey, int anNo);

        /// <summary>
        /// Takes and returns the same request type, so results come back in the request object.
        /// </summary>
        InventoryGetAllowedShortageRequest GetAllowedInventoryShortageValues(InventoryGetAllowedShortageRequest data);

        IQueryable<THeMoveItem> GetIssuedBillsDetailed(IssuedBillsDetailedRequest data);

        /// <summary>
        /// The only write here that takes both a request object and a user id.
        /// </summary>
        InvoiceItemCreateDataResponse MoveItemNewPoz(TransferItemCreateData data, int userId);

        /// <summary>
        /// Both VAT lookups take only acKey and return a single THeMoveItem.
        /// </summary>
        THeMoveItem GetByAcKeyVatCalcReceiver(string acKey);

        THeMoveItem GetByAcKeyVatTrCalcReceiver(string acKey);

        List<PaMoveItem> GetCancelInvoiceIdents(string acKey);

        /// <summary>
        /// Takes source and target move keys.
        /// </summary>
        void DuplicateItems(string acKeyFrom, string acKeyTo, int userId);

        void MoveItemChgWayOfSale(string acKey, string type, string wayOfSale, int userId);

        /// <summary>
        /// Takes three doubles and returns one double, so no key or database row is involved in the
        /// signature.
        /// </summary>
        double MoveItemGetRebate(double r1, double r2, double r3);

        List<GetItemCompGds> GetItemCompGds(string acKey, int anNo);

        /// <summary>
        /// deleteSerial is a string defaulting to "F" when the caller omits it.
        /// </summary>
        void UpdateItemCompGdsQty(GetItemCompGds data, int userId, string deleteSerial = "F");

        /// <summary>
        /// Returns one string from an ident and a subject.
        /// </summary>
        string MoveItemGetGtin(string ident, string subject);

        /// <summary>
        /// Items of received documents charged to the cost driver, with their document header.
        /// </summary>
        List<THeMoveItem> GetReceivedInvoiceItemsByCostDrv(string costDrv);
    }
}
