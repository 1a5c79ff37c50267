/*
 * Fetches and prints debt structures through the Pantheon web API, sending the current user's
 * token and the caller's filter model as the request body on every call. Both read methods post
 * the same request to the same endpoint. They turn the paged result into a DataTables response
 * with DataTablesHelper, which also receives the filter model. The print method posts to a
 * separate print endpoint and returns its response as received.
 */
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class DebtStructuresService : IDebtStructuresService
    {
        private readonly IPantheonApiHelper _apiHelper;
        public DebtStructuresService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }
        public async Task<DataTablesResponse<DebtStructureResponse>> GetDebtStructures(DebtStructuresFilterModel filterModel)
        {
            var debtStructureResult = await _apiHelper.PostAsync<PagedResult<DebtStructureResponse>>(CurrentUser.PantheonWebApiToken, "/v1/debt-structures", filterModel);
            return  DataTablesHelper.GenerateDataTablesResponse(debtStructureResult, filterModel);
        }

        /// <summary>
        /// Identical to GetDebtStructures in both the request and the conversion, so the same
        /// filter gives the same result.
        /// </summary>
        public async Task<DataTablesResponse<DebtStructureResponse>> GetDebtStructuresForReport(DebtStructuresFilterModel filterModel)
        {
            var debtStructureResult = await _apiHelper.PostAsync<PagedResult<DebtStructureResponse>>(CurrentUser.PantheonWebApiToken, "/v1/debt-structures", filterModel);

            return DataTablesHelper.GenerateDataTablesResponse(debtStructureResult, filterModel);
        }
        public async Task<PaasPrintingErrorResponse> DebtStructurePrintPAAS(DebtStucturesPrintModel filterModel)
        {
            return await _apiHelper.PostAsync<PaasPrintingErrorResponse>(CurrentUser.PantheonWebApiToken, "v1/debt-structures/DebtStructurePrintPAAS", filterModel);
        }
    }
}
