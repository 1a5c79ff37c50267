/*
 * Fetches outstanding items from a web API through the injected helper and sends print requests to
 * it, always with the current user's API token. The open and due methods are thin wrappers that
 * supply the type segment to GetOutstandingItems, which reshapes the API's paged result for a
 * DataTables grid.
 */
using System.Threading.Tasks;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class OutstandingItemsService : IOutstandingItemsService
    {
        private readonly IPantheonApiHelper _apiHelper;

        public OutstandingItemsService(
            IPantheonApiHelper apiHelper
        )
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// The type string becomes the last path segment, giving "v1/outstanding-items/open" here.
        /// </summary>
        public async Task<DataTablesResponse<OutstandingItem>> GetOpenOutstandingItems(OutstandingItemsFilterModel filterModel)
        {
            return await this.GetOutstandingItems("open", filterModel);
        }

        public async Task<DataTablesResponse<OutstandingItem>> GetDueOutstandingItems(OutstandingItemsFilterModel filterModel)
        {
            return await this.GetOutstandingItems("due", filterModel);
        }

        /// <summary>
        /// The type is appended to the path as given, with no validation. The same filter model
        /// drives the API paging and then the DataTables response, with source and target types
        /// both OutstandingItem.
        /// </summary>
        public async Task<DataTablesResponse<OutstandingItem>> GetOutstandingItems(string type, OutstandingItemsFilterModel filterModel)
        {
            var pagedResponse = await _apiHelper
                .GetPagedResponseAsync<OutstandingItem>(CurrentUser.PantheonWebApiToken, "v1/outstanding-items/" + type, filterModel);

            var viewModel = DataTablesHelper.GenerateDataTablesResponse<OutstandingItem, OutstandingItem>(pagedResponse, filterModel, null);

            return viewModel;
        }

        /// <summary>
        /// Returns the API page as is, without DataTables shaping.
        /// </summary>
        public async Task<PagedResult<OutstandingItem>> GetPagedOutstandingItems(string type, OutstandingItemsFilterModel filterModel)
        {
            return await _apiHelper
                .GetPagedResponseAsync<OutstandingItem>(CurrentUser.PantheonWebApiToken, "/v1/outstanding-items/" + type, filterModel);
        }

        /// <summary>
        /// The print model is posted as the request body, and the API's error response is returned
        /// to the caller.
        /// </summary>
        public async Task<PaasPrintingErrorResponse> OutstandingItemPrintPAAS(OutstandingItemsPrintModel filterModel)
        {
            return await _apiHelper
                .PostAsync<PaasPrintingErrorResponse>(CurrentUser.PantheonWebApiToken, "v1/outstanding-items/OutstandingItemPrintPAAS", filterModel);
        }
    }
}
