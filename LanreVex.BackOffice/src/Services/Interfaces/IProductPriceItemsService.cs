/*
 * Declares the asynchronous operations for product price items: listing them by a type and ident,
 * saving one item, deleting by anQid and type, and resolving a subject's ident code. It also
 * covers the contract price import and lookups for item formulas, the primary currency and subject
 * types.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
	public interface IProductPriceItemsService
	{
		Task<IEnumerable<ProductPriceItem>> GetProductPriceItemsAsync(string type, string ident);
		Task<StatusResponse> DeleteAsync(int anQid, string type);
		Task<StatusResponse> SaveAsync(ProductPriceItem model);
		Task<LookupItemResponse> GetSubjectIdentCodeAsync(string ident, string subject);
		/// <summary>
		/// Sorting and importing take the same ProductContractPriceImportData type, but they return
		/// different results: sorted data here and an import response below.
		/// </summary>
		Task<ProductsContractPricesImportSortedData> SortImportedProductsContractPricesAsync(ProductContractPriceImportData model);
		Task<PaProductsContractPricesImportResponse> ImportProductsContractPricesAsync(ProductContractPriceImportData model);
		Task<IEnumerable<ItemFormula>> GetItemFormulaList(string searchTerm);
		Task<LookupItemResponse> GetPrimCurrency();
		Task<IEnumerable<LookupItemResponse>> GetSubjTypes(string searchTerm = null);
	}
}
