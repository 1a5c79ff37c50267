/*
 * Wraps the fiscal workplace endpoints: paged and filtered listings of workplaces, their cash
 * registers and certificates, creating and updating workplaces, uploading certificates and
 * choosing the default, and calls to register, close and remove. Each method sets the caller's
 * token and builds a URL under ApiUrl + "/FiscalWorkPlace". Parameters travel in the path, in a
 * string built by PropertyHelper, or in a JSON body. Insert and Update report the HTTP status,
 * while the other methods return whatever the body is read as, including bool answers from the
 * server.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiFiscalWorkPlaceClient : PantheonApiBaseClient, IPantheonApiFiscalWorkPlaceClient
    {
        public PantheonApiFiscalWorkPlaceClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {

        }

        /// <summary>
        /// The inner call matches the inherited single-string GetAsync, not this two-argument
        /// overload. The PropertyHelper output is appended right after "/FiscalWorkPlace", and no
        /// separator is added here.
        /// </summary>
        public async Task<PagedResult<PaFiscalWorkPlace>> GetAsync(string token, PagedRequestCompanyUnit data)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/FiscalWorkPlace" + PropertyHelper.GenerateProperties(data));
            return await response.Content.ReadAsAsync<PagedResult<PaFiscalWorkPlace>>();
        }
        public async Task<PagedResult<PaFiscalWorkPlaceCash>> GetCashAsync(string token, PagedRequest data, string workplaceId)
        {
            SetToken(token);

            // For workplace "7" the path is "/FiscalWorkPlace/7/Cash", followed by the generated
            // paging properties.
            var response = await GetAsync(ApiUrl + "/FiscalWorkPlace/" + workplaceId + "/Cash" + PropertyHelper.GenerateProperties(data));
            return await response.Content.ReadAsAsync<PagedResult<PaFiscalWorkPlaceCash>>();
        }
        public async Task<List<PaFiscalWorkPlace>> GetAllAsync(string token)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/FiscalWorkPlace/GetAll");
            return await response.Content.ReadAsAsync<List<PaFiscalWorkPlace>>();
        }
        public async Task<PaFiscalWorkPlace> GetByIdAsync(string token, string id)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/FiscalWorkPlace/" + id);
            return await response.Content.ReadAsAsync<PaFiscalWorkPlace>();
        }
        public async Task<List<PaFiscalWorkPlace>> GetFiltered(string token, string search)
        {
            SetToken(token);

            // A null search becomes an empty string before escaping, and escaping keeps spaces and
            // slashes inside one path segment, so "a b/c" is sent as "a%20b%2Fc".
            var response = await GetAsync(ApiUrl + "/FiscalWorkPlace/GetFiltered/" + System.Uri.EscapeDataString(search ?? string.Empty));
            return await response.Content.ReadAsAsync<List<PaFiscalWorkPlace>>();
        }
        public async Task<bool> Insert(string token, PaFiscalWorkPlace data)
        {
            SetToken(token);

            HttpResponseMessage response = await this.PostAsJsonAsync(ApiUrl + "/FiscalWorkPlace", data);
            return response.IsSuccessStatusCode;
        }
        public async Task<bool> Update(string token, PaFiscalWorkPlace data)
        {
            SetToken(token);

            // Update uses PUT on the same URL that Insert posts to, so the HTTP verb is what tells
            // the two operations apart.
            HttpResponseMessage response = await this.PutAsJsonAsync(ApiUrl + "/FiscalWorkPlace", data);
            return response.IsSuccessStatusCode;
        }
        public async Task<CertificateResponse> UploadCertificate(string token, CertificateRequest data)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync<CertificateRequest>(ApiUrl + "/FiscalWorkPlace/UploadCertificate", data);
            return await response.Content.ReadAsAsync<CertificateResponse>();
        }
        public async Task<PagedResult<PaCertificate>> GetCertificatesAsync(string token, PagedRequest data)
        {
            SetToken(token);
            
            // Unlike the other paged queries, the certificate listing sends the paged request as a
            // JSON POST body rather than in the URL.
            var response = await this.PostAsJsonAsync<PagedRequest>(ApiUrl + "/FiscalWorkPlace/Certificates", data);
            return await response.Content.ReadAsAsync<PagedResult<PaCertificate>>();
        }
        public async Task<bool> SetDefaultCertificateAsync(string token, int id)
        {
            SetToken(token);
            // The id goes in the path and the POST has no content. The returned bool is read from
            // the body, not from the status code.
            var response = await PostAsync($"{ApiUrl}/FiscalWorkPlace/SetDefaultCertificate/{id}", null);
            return await response.Content.ReadAsAsync<bool>();
        }
        public async Task<List<PaCertificate>> GetFilteredCertificates(string token, string search)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + "/FiscalWorkPlace/GetFilteredCertificates/" + System.Uri.EscapeDataString(search ?? string.Empty));
            return await response.Content.ReadAsAsync<List<PaCertificate>>();
        }
        public async Task<WorkPlaceRegistrationResponse> RegisterWorkPlace(string token, WorkPlaceRegistrationRequest data)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync<WorkPlaceRegistrationRequest>(ApiUrl + "/FiscalWorkPlace/RegisterWorkPlace", data);
            return await response.Content.ReadAsAsync<WorkPlaceRegistrationResponse>();
        }
        public async Task<WorkPlaceRegistrationResponse> CloseWorkPlace(string token, WorkPlaceRegistrationRequest data)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync<WorkPlaceRegistrationRequest>(ApiUrl + "/FiscalWorkPlace/CloseWorkPlace", data);
            return await response.Content.ReadAsAsync<WorkPlaceRegistrationResponse>();
        }
        public async Task<WorkPlaceCashResponse> RegisterWorkPlaceCash(string token, WorkPlaceCashRequest data)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync<WorkPlaceCashRequest>(ApiUrl + "/FiscalWorkPlace/RegisterCash", data);
            return await response.Content.ReadAsAsync<WorkPlaceCashResponse>();
        }
        public async Task<bool> FiscalEcho(string token, CheckFiscalServer fiscalServer)
        {
            SetToken(token);
            // The echo result is the bool in the response body, so a success status can still
            // yield false.
            var response = await this.PostAsJsonAsync<CheckFiscalServer>(ApiUrl + "/FiscalWorkPlace/FiscalEcho", fiscalServer);
            return await response.Content.ReadAsAsync<bool>();
        }
        public async Task<DeleteResponse> Remove(string token, GetByIdRequest model)
        {
            SetToken(token);
            // Removal is a POST with the id wrapped in a GetByIdRequest, and the DeleteResponse
            // body carries the outcome.
            var response = await this.PostAsJsonAsync<GetByIdRequest>(ApiUrl + "/FiscalWorkPlace/Remove", model);
            return await response.Content.ReadAsAsync<DeleteResponse>();
        }
    }
}
