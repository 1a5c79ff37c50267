/*
 * Serves the back office's case screens by relaying case, participant, document and lookup
 * requests to the Pantheon API, each carrying the PantheonWebApiToken read from CurrentUser when
 * the method runs. Most calls go through the typed cases client, while dropdown and currency
 * lookups go through the generic API helper with a route and, where given, an anonymous parameter
 * object. Grid queries pass the case-number filter to the client, then hand the result and filter
 * model to DataTablesHelper to shape the grid response. A few methods reshape results: dropdown
 * items get a formatted label, participant lists default to empty, and a delete result is reduced
 * to a bool.
 */
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class CasesService : ICasesService
    {
        /// <summary>
        /// Typed client used for case CRUD, grids, documents and participants.
        /// </summary>
        private readonly IPantheonApiCasesClient _pantheonApiCasesClient;
        /// <summary>
        /// Generic helper used for lookup routes reached by path rather than through a typed client
        /// method.
        /// </summary>
        private readonly IPantheonApiHelper _apiHelper;

        public CasesService(IPantheonApiCasesClient pantheonApiCasesClient,
            IPantheonApiHelper apiHelper)
        {
            _pantheonApiCasesClient = pantheonApiCasesClient;
            _apiHelper = apiHelper;
        }

        public async Task<PaCostDrv> CreateAsync(PaCostDrv request)
        {
            return await _pantheonApiCasesClient.CreateAsync(CurrentUser.PantheonWebApiToken, request);
        }

        public async Task<DataTablesResponse<PaCostDrv>> GetCasesAsync(CaseListRequest request, CasesGridFilterModel filterModel)
        {
            // Only filterModel.CaseNumber goes to the API; the whole filterModel is used
            // afterwards when building the DataTables response.
            var result = await _pantheonApiCasesClient.GetCasesAsync(CurrentUser.PantheonWebApiToken, request,filterModel.CaseNumber);
            return DataTablesHelper.GenerateDataTablesResponse(result,filterModel);
        }

        public async Task<List<CostDrvStatus>> GetCaseStatuses()
        {
            var response = await _pantheonApiCasesClient.GetCaseStatusesAsync(CurrentUser.PantheonWebApiToken);
            // Copied into a List so callers get a concrete, already-enumerated collection.
            return response.ToList();
        }

        public async Task<PaCostDrv> GetCaseByCaseNumberAsync(string caseNumber)
        {
            return await _pantheonApiCasesClient.GetCaseByCaseNumberAsync(CurrentUser.PantheonWebApiToken, caseNumber);
        }

        public async Task<PaCostDrv> UpdateCaseAsync(PaCostDrv request)
        {
            // The case key sent to the client comes from request.CostDrv, so it must be set on the
            // request being updated.
            return await _pantheonApiCasesClient.UpdateCaseAsync(CurrentUser.PantheonWebApiToken, request.CostDrv, request);
        }
        public async Task<PaCostDrv> GetCaseAsync(string costDrv)
        {
            // Makes the same client call as GetCaseByCaseNumberAsync, with the CostDrv value used
            // as the case number.
            return await _pantheonApiCasesClient.GetCaseByCaseNumberAsync(CurrentUser.PantheonWebApiToken, costDrv);
        }
        public async Task<CaseDeleteResponse> DeleteCasesAsync(string[] costDrv)
        {
            return await _pantheonApiCasesClient.DeleteCasesAsync(CurrentUser.PantheonWebApiToken, costDrv);
        }

        public async Task<bool> CheckIfCaseNumberExists(string caseNumber)
        {
            return await _pantheonApiCasesClient.CheckIfCaseNumberExists(CurrentUser.PantheonWebApiToken, caseNumber);
        }

        public async Task<IEnumerable<Select2Response>> ParentCaseDropdownValues(string searchTerm = "", string costDrv = "")
        {
            // searchTerm and costDrv both go in the helper's parameter object, each defaulting to
            // an empty string.
            var response = await _apiHelper.GetAsync<IEnumerable<ParentCaseLookupItemsResult>>(CurrentUser.PantheonWebApiToken, $"/CostDrv/parentcase-lookupitems", new { searchTerm, costDrv });
            // The projection is deferred, so labels are built only when the caller enumerates the
            // result, and CostDrv must then have at least 6 characters or Substring throws.
            // Example: CostDrv "12AB34567" gives "12-AB34-567 | RefNum | Subject | Note", where
            // null parts concatenate as empty text.
            return response.Select(x =>
            {
                return new Select2Response()
                {
                    Key = x.CostDrv,
                    Value = x.CostDrv.Substring(0, 2) + "-" + x.CostDrv.Substring(2, 4) + "-" + x.CostDrv.Substring(6) + " | " + x.RefNum + " | " + x.Subject + " | " + x.Note
                };
            });
        }

        public async Task<IEnumerable<Select2Response>> CaseDropdownValues(string searchTerm = "")
        {
            var response = await _apiHelper.GetAsync<IEnumerable<ParentCaseLookupItemsResult>>(CurrentUser.PantheonWebApiToken, $"/CostDrv/case-lookupitems", new { searchTerm });
            // Same label format as ParentCaseDropdownValues, with the same 6-character minimum on
            // CostDrv and deferred evaluation.
            return response.Select(x =>
            {
                return new Select2Response()
                {
                    Key = x.CostDrv,
                    Value = x.CostDrv.Substring(0, 2) + "-" + x.CostDrv.Substring(2, 4) + "-" + x.CostDrv.Substring(6) + " | " + x.RefNum + " | " + x.Subject + " | " + x.Note
                };
            });
        }

        public async Task<PaDocumentCreateResult> CreateDocument(PaDocument document)
        {
            return await _pantheonApiCasesClient.CreateDocument(CurrentUser.PantheonWebApiToken, document);
        }

        public async Task<DataTablesResponse<FinancialReview>> GetFinancialReviewsAsync(CaseListRequest pagedRequest, CasesGridFilterModel filterModel)
        {
            // Same pattern as GetCasesAsync: only the case number filter goes to the API, and the
            // filter model shapes the grid response.
            var result = await _pantheonApiCasesClient.GetFinancialReviewsAsync(CurrentUser.PantheonWebApiToken, pagedRequest, filterModel.CaseNumber);
            return DataTablesHelper.GenerateDataTablesResponse(result, filterModel);
        }

        public async Task<LookupItemResponse> GetPrimCurrency()
        {
            return await _apiHelper.GetAsync<LookupItemResponse>(CurrentUser.PantheonWebApiToken, $"v1/product-price-items/prim-currency");
        }

        public async Task<IEnumerable<Select2Response>> CourtDropdownValues(string searchTerm = "")
        {
            // Returned without reshaping, since the API result is already in Select2Response form.
            var response = await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, $"/CostDrv/courts-lookupitems", new { searchTerm });
            return response;
        }

        public async Task<List<PaCostDrvTmSubject>> GetCaseParticipantsAsync(string caseNumber)
        {
            // A null or empty case number returns an empty list without calling the API.
            if (string.IsNullOrEmpty(caseNumber))
                return new List<PaCostDrvTmSubject>();

            var participants = await _pantheonApiCasesClient.GetParticipantsByCaseAsync(CurrentUser.PantheonWebApiToken, caseNumber);
            // A null response from the client becomes an empty list, so callers never get null
            // here.
            return participants ?? new List<PaCostDrvTmSubject>();
        }

        public async Task<PaCostDrvTmSubject> AddCaseParticipantAsync(PaCostDrvTmSubject participant)
        {
            return await _pantheonApiCasesClient.AddParticipantAsync(CurrentUser.PantheonWebApiToken, participant);
        }

        public async Task<bool> DeleteCaseParticipantAsync(int qId)
        {
            var result = await _pantheonApiCasesClient.DeleteParticipantAsync(CurrentUser.PantheonWebApiToken, qId);
            // Only the response's Status is kept; a null response counts as a failed delete.
            return result?.Status ?? false;
        }

        public async Task<PaCostDrvTmSubject> GetParticipantByIdAsync(int qId)
        {
            return await _pantheonApiCasesClient.GetParticipantByIdAsync(CurrentUser.PantheonWebApiToken, qId);
        }

        public async Task<PaCostDrvTmSubject> UpdateParticipantShareOfCostsAsync(int qId, decimal shareOfCosts)
        {
            // The client takes a request object, so the id and the new share are wrapped here.
            var updateRequest = new ShareOfCostsUpdateRequest()
            {
                QId = qId,
                ShareOfCosts = shareOfCosts
            };

            return await _pantheonApiCasesClient.UpdateParticipantShareOfCostsAsync(CurrentUser.PantheonWebApiToken, updateRequest);
        }

        public async Task<List<PaCostDrvTmSubject>> GetCaseParticipantsByMultipleCasesAsync(List<string> caseNumbers)
        {
            // Short-circuits on a null or empty list, skipping the API call and returning an empty
            // list.
            if (caseNumbers == null || caseNumbers.Count == 0)
                return new List<PaCostDrvTmSubject>();

            var participants = await _pantheonApiCasesClient.GetParticipantsByCasesAsync(CurrentUser.PantheonWebApiToken, caseNumbers);
            return participants ?? new List<PaCostDrvTmSubject>();
        }
    }
}
