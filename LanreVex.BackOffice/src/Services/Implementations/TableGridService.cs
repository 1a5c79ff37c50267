/*
 * Saves and loads a table grid definition by name. The class extends PantheonApiBaseClient, but
 * both calls go through the injected IPantheonApiHelper, which receives
 * CurrentUser.PantheonWebApiToken on each call.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class TableGridService : PantheonApiBaseClient, ITableGridService
    {
        private readonly IPantheonApiHelper _apiHelper;

        public TableGridService(IApiUrlProvider apiUrlProvider, IPantheonApiHelper apiHelper) : base(apiUrlProvider)
        {
            _apiHelper = apiHelper;
        }

        public async Task<StatusResponse> SaveTable(TableData tableData)
        {
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken,
                "/v1/table-grid", tableData);
        }

        public async Task<TableData> GetTable(string tableName)
        {
            // tableName becomes the last path segment, so "Orders" loads /v1/table-grid/Orders.
            return await _apiHelper.GetAsync<TableData>(CurrentUser.PantheonWebApiToken,
                $"/v1/table-grid/{tableName}");
        }
    }
}
