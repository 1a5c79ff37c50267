/*
 * Declares the client contract for set items: paged and filtered lookup, details by id or PLU
 * code, create and update, product import, stock queries and printing, serial numbers, codes,
 * per-warehouse prices and part-list data. Every member takes a token string first and returns a
 * task, so callers await each call and pass the same token through.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiTheSetItemClient
   {
      /// <summary>
      /// Unlike GetFilteredAsync, which returns a plain list for an IdentSearch, this takes a
      /// PaSetItemListRequest and returns a PagedResult for paged lists.
      /// </summary>
      Task<PagedResult<PaSetItem>> GetAsync(string token, PaSetItemListRequest data);
      Task<List<PaSetItem>> GetFilteredAsync(string token, IdentSearch data);
      Task<PaSetItem> GetByIdAsync(string token, string id);
      Task<PaSetItem> GetDetails(string token, string id);
      Task<PaSetItem> GetInventoryDetails(string token, string id);
      Task<PaSetItem> GetByPluCodeAsync(string token, int pluCode);
      Task<PaSetItem> UpdateAsync(string token, PaSetItem setItem);
      Task<PaSetItem> CreateAsync(string token, PaSetItem setItem);
      /// <summary>
      /// SortImportedProducts, InsertProducts and ImportProducts share the ProductImportData input
      /// and the ProductsImportSortedData result; the contract sets no order among them.
      /// </summary>
      Task<ProductsImportSortedData> SortImportedProducts(string token, ProductImportData products);
      Task<ProductsImportSortedData> InsertProducts(string token, ProductImportData subjects);
      Task<ProductsImportSortedData> ImportProducts(string token, ProductImportData subjects);

      /// <summary>
      /// Stock, StockCard and StockSerialNumbers take the same StockRequest and differ only in the
      /// paged row type they return.
      /// </summary>
      Task<PagedResult<PaMovePrtActStockPrt>> Stock(string token, StockRequest data);
      Task<PagedResult<PaMoveStorJournalPrt>> StockCard(string token, StockRequest data);
      Task<PagedResult<PaStockSerialNumbers>> StockSerialNumbers(string token, StockRequest data);
      /// <summary>
      /// The result is a nullable decimal, so callers must treat a null price differently from a
      /// zero price.
      /// </summary>
      Task<decimal?> GetItemPrice(string token, GetItemPriceRequest data);

      Task<List<PaSetItem>> GetFilteredInventoryItemsAsync(string token, IdentSearch data);
      Task<List<PaSetItem>> GetFilteredIncludeSerialAsync(string token, IdentSearch data);

      Task<PaasPrintingErrorResponse> StockCardPrint(string token, StockCardPrintModel data);
      Task<PaasPrintingErrorResponse> StockPrint(string token, StockPrintModel data);
      Task<DeleteResponse> Remove(string token, GetByIdRequest model);
      /// <summary>
      /// GetNextId and GetPrevId return only a key string, not a PaSetItem, so loading the record
      /// needs a further GetByIdAsync call.
      /// </summary>
      Task<string> GetNextId(string token, string acKey);
      Task<string> GetPrevId(string token, string acKey);
      Task<PagedResult<ProductSerialNoFree>> GetSerials(string token, SetItemIdentRequest product);
      Task<List<StockRecalcResponse>> StockRecalc(string token, StockRecalcRequest data);
      Task<PaasPrintingErrorResponse> SerialNumbersPrint(string token, StockPrintModel data);

      Task<List<SetItemCode>> GetCodes(string token, string ident);
      Task<StatusResponse> SaveCode(string token, SetItemCode model);
      /// <summary>
      /// A code is saved as a whole SetItemCode but deleted by its integer anQid, so callers keep
      /// that id from GetCodes.
      /// </summary>
      Task<StatusResponse> DeleteCode(string token, int anQid);
      Task<List<SetItemSnt>> GetSetItemSntList(string token);

      Task<bool> SaveSerialNumberData(string token, SetItemSerialNumbersData data);

      Task<bool> HasStock(string token, string ident);
      Task<bool> SerialNoStatusRecalc(string token, string ident);
      Task<List<PaSetItemPriceForWrh>> GetSetItemPriceForWrh(string token, string id);
      Task<ItemCreateResponse> SaveSetItemPriceForWrh(string token, PaSetItemPriceForWrh model);
      Task<DeleteResponse> DeleteSeparSaleCalc(string token, int anQid);

      Task<SetItemPriceEx> SetItemGetPriceEx(string token, SetItemPriceEx model);
      Task<SetItemPriceEx> GetContrPriceEx(string token, SetItemPriceEx model);

      Task<bool> UpdatePartListData(string token, PaSetItem data);

      Task<List<SetIdentLookup>> GetSetItemsByItemTypes(string token, List<string> setItemTypes);
   }
}
