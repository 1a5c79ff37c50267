/*
 * Declares the contract for THeSetItem records: paged and filtered listing, lookups by string id
 * or by integer PLU code, and create, update and delete. It also covers stock reporting through
 * StockRequest, price queries and stock recalculation. Update, Stock, StockRecalc and
 * SerialNoStatusRecalc take the acting user's id; Create and Delete do not.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISetItemManager
    {
        PagedResult<THeSetItem> Get(PaSetItemListRequest data);
        /// <summary>
        /// Only search and warehouse are required; isAdvPayFisc defaults to false, and
        /// limitToSubjectId and specPayment default to null.
        /// </summary>
        IQueryable<THeSetItem> GetFiltered(string search, string warehouse, bool isAdvPayFisc = false, string limitToSubjectId = null, string specPayment = null);
        THeSetItem GetById(string id);
        THeSetItem GetByPluCode(int pluCode);
        THeSetItem Update(
            THeSetItem model,
            int userId
        );
        THeSetItem Create(THeSetItem model);
        PagedResult<MovePrtActStockPrt> Stock(StockRequest data, int userId);
        PagedResult<MoveStorJournalPrt> StockCard(StockRequest data);
        PagedResult<SetItemSerialNumberStock> StockSerialNumbers(StockRequest data);
        decimal GetItemPrice(GetItemPriceRequest data);
        IQueryable<THeSetItem> GetFilteredInventoryItems(string search, string warehouse);

        GetItemContractPriceResponse GetItemContractPrice(
            GetItemContractPriceRequest data);

        bool Delete(string id);

        CostDrvSecurity GetSetItemDostDrvSecurity(
            string costDrv);

        List<StockRecalcResponse> StockRecalc(
            StockRecalcRequest data,
            int userId);

        /// <summary>
        /// Takes a key and a direction flag and returns a neighbouring key as a string; isPrevious
        /// selects which side.
        /// </summary>
        string GetNeighbour(string acKey, bool isPrevious);

        IQueryable<THeSetItem> GetByVatCode(string vatCode);
        bool SetItemHasStock(string ident);
        void SerialNoStatusRecalc(string ident, int userId);

        IQueryable<THeSetItem> Get();
    }
}
