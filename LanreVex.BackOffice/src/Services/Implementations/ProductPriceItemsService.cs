/*
 * Forwards product price item requests to the Pantheon Web API through the injected
 * IPantheonApiHelper, passing CurrentUser.PantheonWebApiToken with each call. It lists items by
 * type and ident, and looks up subject ident codes, the primary currency, formulas and subject
 * types. It saves and deletes single items. Two endpoints handle imported contract prices, one
 * that sorts the data and one that imports it. The class holds no state besides the helper.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class ProductPriceItemsService : IProductPriceItemsService
    {
        private readonly IPantheonApiHelper _apiHelper;
        /// <summary>
        /// Base path shared by SaveAsync and DeleteAsync; the other methods write the same prefix
        /// out in their own strings.
        /// </summary>
        public const string ApiPath = "v1/product-price-items";

        public ProductPriceItemsService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<IEnumerable<ProductPriceItem>> GetProductPriceItemsAsync(string type, string ident)
        {
            // type and ident go into the query string as given.
            return await _apiHelper.GetAsync<IEnumerable<ProductPriceItem>>(CurrentUser.PantheonWebApiToken,
               $"v1/product-price-items?type={type}&ident={ident}");
        }

        public async Task<LookupItemResponse> GetSubjectIdentCodeAsync(string ident, string subject)
        {
            return await _apiHelper.GetAsync<LookupItemResponse>(CurrentUser.PantheonWebApiToken, $"v1/product-price-items/subject-ident-code/{ident}/{subject}");
        }

        public async Task<StatusResponse> DeleteAsync(int anQid, string type)
        {
            // Both key parts become path segments: anQid 42 with type "A" gives
            // v1/product-price-items/42/A.
            return await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken,
                  $"{ApiPath}/{anQid}/{type}");
        }

        public async Task<StatusResponse> SaveAsync(ProductPriceItem model)
        {
            // The model is sent as the body to the bare base path.
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, ApiPath, model);
        }

        public async Task<ProductsContractPricesImportSortedData> SortImportedProductsContractPricesAsync(ProductContractPriceImportData model)
        {
            return await _apiHelper.PostAsync<ProductsContractPricesImportSortedData>(CurrentUser.PantheonWebApiToken,
                $"v1/product-price-items/SortImportedProductContractPrices", model);
        }

        public async Task<PaProductsContractPricesImportResponse> ImportProductsContractPricesAsync(ProductContractPriceImportData model)
        {
            return await _apiHelper.PostAsync<PaProductsContractPricesImportResponse>(CurrentUser.PantheonWebApiToken,
                $"v1/product-price-items/ImportProductsContractPrices", model);
        }

        public async Task<IEnumerable<ItemFormula>> GetItemFormulaList(string searchTerm)
        {
            return await _apiHelper.GetAsync<IEnumerable<ItemFormula>>(CurrentUser.PantheonWebApiToken,
                $"v1/product-price-items/formula-list/{searchTerm}");
        }
        public async Task<LookupItemResponse> GetPrimCurrency()
        {
            // The explicit null fills the helper's third argument, the slot that
            // SuperiorJobDropdownValues in JobsService fills with a searchTerm object; here no
            // such object is sent.
            return await _apiHelper.GetAsync<LookupItemResponse>(CurrentUser.PantheonWebApiToken,
                $"v1/product-price-items/prim-currency", null);
        }

        public async Task<IEnumerable<LookupItemResponse>> GetSubjTypes(string searchTerm)
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken,
                $"v1/product-price-items/subj-types?searchTerm={searchTerm}");
        }
    }
}
