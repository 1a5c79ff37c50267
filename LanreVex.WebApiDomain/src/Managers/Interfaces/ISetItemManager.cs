/*
 * Contract for THeSetItem records with stock and pricing: listing and search queries, lookups by
 * ident, code or PLU number, create, update and delete, stock views from a StockRequest, price
 * calculations, stock recalculation and neighbour lookup.
 */
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISetItemManager
    {
        IQueryable<THeSetItem> Get(PaSetItemListRequest data);
        /// <summary>
        /// Only search, warehouse and localization are required; isAdvPayFisc defaults to false and
        /// the three remaining string filters default to null.
        /// </summary>
        IQueryable<THeSetItem> GetFiltered(string search, string warehouse, Code localization, bool isAdvPayFisc = false, string limitToSubjectId = null, string specPayment = null, string getByCode = null);
        THeSetItem GetByIdentOrCode(string searchTerm, string warehouse);
        THeSetItem GetByPluCode(int pluCode);
        Task<THeSetItem> GetSetItemByIdentAsync(string ident);
        THeSetItem Update(THeSetItem model, int userId);
        THeSetItem Create(THeSetItem model);
        /// <summary>
        /// Stock, StockCard and StockSerialNumbers all take a StockRequest; Stock alone also takes
        /// the acting user's id.
        /// </summary>
        IQueryable<MovePrtActStockPrt> Stock(StockRequest data, int userId);
        IQueryable<MoveStorJournalPrt> StockCard(StockRequest data);
        IQueryable<SetItemSerialNumberStock> StockSerialNumbers(StockRequest data);
        decimal GetItemPrice(GetItemPriceRequest data);
        IQueryable<THeSetItem> GetFilteredInventoryItems(string search, string warehouse);
        GetItemContractPriceResponse GetItemContractPrice(GetItemContractPriceRequest data);
        bool Delete(string id);
        IQueryable<CostDrvSecurity> GetSetItemCostDrvSecurity();
        List<StockRecalcResponse> StockRecalc(StockRecalcRequest data, int userId);
        string GetNeighbour(string acKey, bool isPrevious);
        IQueryable<THeSetItem> GetByVatCode(string vatCode);
        bool SetItemHasStock(string ident);
        void SerialNoStatusRecalc(string ident, int userId);
        /// <summary>
        /// Both price-ex calls take a SetItemPriceEx and return one, so the result comes back in
        /// the same model type as the input.
        /// </summary>
        SetItemPriceEx SetItemGetPriceEx(SetItemPriceEx model);
        SetItemPriceEx GetContrPriceEx(SetItemPriceEx model);
        IQueryable<THeSetItem> Get();
        IQueryable<THeSetItem> GetServiceItems();
        IEnumerable<IdentStock> GetIdentStock(string ident);
        int GetItemQIdByIdent(string ident);
        IQueryable<THeSetItem> GetBySetOfItem(string setOfItem);
    }
}
