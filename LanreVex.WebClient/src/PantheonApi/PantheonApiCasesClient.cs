/*
 * Wraps HTTP calls to the CostDrv, CaseDocuments and CaseParticipants endpoints of the web API,
 * turning typed arguments into URLs or JSON bodies and response bodies back into contract types.
 * Every method first hands its token to SetToken from the base client and only then sends its
 * request. The CostDrv and document methods read the body whatever the status code. The
 * participant methods check IsSuccessStatusCode and fall back to an empty list or null.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.BackOffice.Models;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiCasesClient : PantheonApiBaseClient, IPantheonApiCasesClient
    {
        public PantheonApiCasesClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<PaCostDrv> CreateAsync(string token, PaCostDrv request)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/CostDrv", request);
            return await response.Content.ReadAsAsync<PaCostDrv>();
        }

        public async Task<PagedResult<PaCostDrv>> GetCasesAsync(string token, CaseListRequest request, string caseNumber)
        {
            SetToken(token);
            // GenerateProperties turns the paging request into query text, and "&caseNumber=" is
            // appended straight after it, so the call relies on that text already opening the
            // query string.
            var response = await GetAsync($"{ApiUrl}/CostDrv" + PropertyHelper.GenerateProperties(request) + "&caseNumber=" + caseNumber);

            return await response.Content.ReadAsAsync<PagedResult<PaCostDrv>>();
        }

        public async Task<List<PaCostDrv>> GetCasesListAsync(string token)
        {
            SetToken(token);
            // Sends no paging arguments and reads the body as a plain List instead of a
            // PagedResult.
            var response = await GetAsync($"{ApiUrl}/CostDrv/cases-list");

            return await response.Content.ReadAsAsync<List<PaCostDrv>>();
        }

        public async Task<IEnumerable<CostDrvStatus>> GetCaseStatusesAsync(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/CostDrv/get-statuses");

            return await response.Content.ReadAsAsync<IEnumerable<CostDrvStatus>>();
        }

        public async Task<PaCostDrv> GetCaseByCaseNumberAsync(string token, string costDrv)
        {
            SetToken(token);
            // costDrv is appended as the last path segment of the GetCaseById route.
            var response = await GetAsync($"{ApiUrl}/CostDrv/GetCaseById/" + costDrv);

            return await response.Content.ReadAsAsync<PaCostDrv>();
        }

        public async Task<PaCostDrv> UpdateCaseAsync(string token, string key, PaCostDrv request)
        {
            SetToken(token);
            // PUTs the whole PaCostDrv to the collection URL and reads the reply back as
            // PaCostDrv.
            var response = await PutAsJsonAsync($"{ApiUrl}/CostDrv", request);

            return await response.Content.ReadAsAsync<PaCostDrv>();
        }

        public async Task<CaseDeleteResponse> DeleteCasesAsync(string token, string[] keys)
        {
            SetToken(token);
            // Deletion goes as a PUT of the key array to delete-list, so several cases are removed
            // in one request; the outcome is read as a CaseDeleteResponse.
            var response = await PutAsJsonAsync($"{ApiUrl}/CostDrv/delete-list", keys);

            return await response.Content.ReadAsAsync<CaseDeleteResponse>();
        }

        public async Task<bool> CheckIfCaseNumberExists(string token, string caseNumber)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/CostDrv/CheckIfCaseNumberExists?caseNumber=" + caseNumber);

            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<PaDocumentCreateResult> CreateDocument(string token, PaDocument document)
        {
            SetToken(token);
            // Documents post to the CaseDocuments controller rather than under CostDrv; the reply
            // is a PaDocumentCreateResult, not the document itself.
            var response = await PostAsJsonAsync($"{ApiUrl}/CaseDocuments", document);
            return await response.Content.ReadAsAsync<PaDocumentCreateResult>();
        }

        public async Task<PagedResult<FinancialReview>> GetFinancialReviewsAsync(string token, CaseListRequest pagedRequest, string costDrv)
        {
            SetToken(token);
            // Builds its query the same way as GetCasesAsync, with the extra filter named costDrv,
            // and reads a PagedResult of FinancialReview.
            var response = await GetAsync($"{ApiUrl}/CostDrv/financial-reviews" + PropertyHelper.GenerateProperties(pagedRequest) + "&costDrv=" + costDrv);

            return await response.Content.ReadAsAsync<PagedResult<FinancialReview>>();
        }

        public async Task<List<PaCostDrvTmSubject>> GetParticipantsByCaseAsync(string token, string caseNumber)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/CaseParticipants?caseNumber={caseNumber}");
            // A non-success status yields an empty list, and so does a success whose body
            // deserializes to null, so callers never receive null from this method.
            return response.IsSuccessStatusCode ? 
                await response.Content.ReadAsAsync<List<PaCostDrvTmSubject>>() ?? new List<PaCostDrvTmSubject>() :
                new List<PaCostDrvTmSubject>();
        }
        
        public async Task<PaCostDrvTmSubject> AddParticipantAsync(string token, PaCostDrvTmSubject participant)
        {
            SetToken(token);
            // On a non-success status the body is not read and null is returned, so callers must
            // check for null before using the added participant.
            var response = await PostAsJsonAsync($"{ApiUrl}/CaseParticipants", participant);
            return response.IsSuccessStatusCode ? 
                await response.Content.ReadAsAsync<PaCostDrvTmSubject>() : 
                null;
        }

        public async Task<StatusResponse> DeleteParticipantAsync(string token, int qId)
        {
            SetToken(token);
            // The participant id travels in the query string as qId; a failed status gives null
            // rather than a StatusResponse.
            var response = await DeleteAsync($"{ApiUrl}/CaseParticipants?qId={qId}");
            return response.IsSuccessStatusCode ? 
                await response.Content.ReadAsAsync<StatusResponse>() : 
                null;
        }

        public async Task<PaCostDrvTmSubject> GetParticipantByIdAsync(string token, int qId)
        {
            SetToken(token);
            // Here qId is a path segment, not a query parameter as in DeleteParticipantAsync; a
            // failed status returns null.
            var response = await GetAsync($"{ApiUrl}/CaseParticipants/{qId}");
            return response.IsSuccessStatusCode ? 
                await response.Content.ReadAsAsync<PaCostDrvTmSubject>() : 
                null;
        }

        public async Task<PaCostDrvTmSubject> UpdateParticipantShareOfCostsAsync(string token, ShareOfCostsUpdateRequest request)
        {
            SetToken(token);
            // Returns the updated participant, or null on a failed status.
            var response = await PostAsJsonAsync($"{ApiUrl}/CaseParticipants/UpdateShareOfCosts", request);
            return response.IsSuccessStatusCode ? 
                await response.Content.ReadAsAsync<PaCostDrvTmSubject>() : 
                null;
        }

        public async Task<List<PaCostDrvTmSubject>> GetParticipantsByCasesAsync(string token, List<string> caseNumbers)
        {
            SetToken(token);
            // The case numbers go in a POST body, so the whole list is sent in one request; as in
            // GetParticipantsByCaseAsync, a failure or a null body gives an empty list.
            var response = await PostAsJsonAsync($"{ApiUrl}/CaseParticipants/GetByCases", caseNumbers);
            return response.IsSuccessStatusCode ? 
                await response.Content.ReadAsAsync<List<PaCostDrvTmSubject>>() ?? new List<PaCostDrvTmSubject>() :
                new List<PaCostDrvTmSubject>();
        }
    }
}
