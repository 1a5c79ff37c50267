/*
 * Wraps the server's Subject endpoints as typed async calls. Each method passes the caller's token
 * to SetToken, sends one GET or JSON POST to ApiUrl plus a /Subject/... path, and reads the
 * response body as a contract type, a bool or raw text. Inputs travel either as a request object
 * in the JSON body or as segments and query text in the URL. Methods differ on a failed status:
 * some return null, GetByIdSimple throws, and most read the body whatever the status.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebClient.PantheonApi {
    /// <summary>
    /// Holds no fields of its own; every endpoint URL starts from ApiUrl, and every method calls
    /// SetToken before its request.
    /// </summary>
    public class PantheonApiSubjectClient : PantheonApiBaseClient, IPantheonApiSubjectClient {

        /// <summary>
        /// The IApiUrlProvider goes straight to the base constructor; nothing else is set up here.
        /// </summary>
        public PantheonApiSubjectClient(IApiUrlProvider apiUrlProvider)
              : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// List subjects
        /// </summary>
        /// <param name="token"></param>
        /// <param name="data"></param>
        /// <returns>List subjects</returns>
        public async Task<PagedResult<PaSubject>> GetSubjectsListAsync(string token, PagedRequest data) {
            // The paging request goes out unchanged as the JSON body, and the body comes back as
            // PagedResult<PaSubject>; the status is not checked before reading.
            this.SetToken(token);

            // Send to client and read the server response
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/Get", data);
            return await response.Content.ReadAsAsync<PagedResult<PaSubject>>();
        }

        public async Task<List<PaSubject>> GetSubjectsAsync(string token, string search) {
            this.SetToken(token);

            // The free text is wrapped in a SearchRequest with only Search set, so other
            // SearchRequest members keep their defaults; GetSuppliersAsync, GetMunicipalitiesAsync
            // and GetFilteredBanks send the same shape to their own paths.
            var request = new SearchRequest {
                Search = search
            };

            // Send to client and read the server response
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetFiltered", request);
            return await response.Content.ReadAsAsync<List<PaSubject>>();
        }

        public async Task<PaSubject> GetByIdAsync(string token, GetByIdRequest model) {
            this.SetToken(token);
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetById", model);
            // A non-success status returns null without reading the body, so callers must treat
            // null as the failed or missing case; GetByIdSimple throws instead.
            if (!response.IsSuccessStatusCode)
                return null;
            return await response.Content.ReadAsAsync<PaSubject>();
        }

        public async Task<PaSubjectRedux> GetByIdSimple(string token, GetByIdRequest model) {
            this.SetToken(token);
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetByIdRedux", model);
            // EnsureSuccessStatusCode throws HttpRequestException on any non-2xx status, so a bad
            // status never turns into a null result here, unlike GetByIdAsync.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsAsync<PaSubjectRedux>();
        }

        public async Task<string> GetIdentListByUserAsync(string token, int id) {
            this.SetToken(token);
            // The id is formatted into the path, so id 42 gives .../Subject/GetIdentListByUser/42,
            // and the body is returned as raw text with no parsing; if the server sends a JSON
            // string, its quotes stay in the result.
            var response = await this.GetAsync($"{this.ApiUrl}/Subject/GetIdentListByUser/{id}");
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<PaSubject> GetByQIdAsync(string token, int QId) {
            this.SetToken(token);
            var response = await this.GetAsync($"{this.ApiUrl}/Subject/GetByQId/{QId}");

            // Same null-on-failure rule as GetByIdAsync, with the id in the path rather than in a
            // body.
            if (!response.IsSuccessStatusCode)
                return null;

            return await response.Content.ReadAsAsync<PaSubject>();
        }

        public async Task<bool> CheckIfVATExists(string token, VATCheckRequest model) {
            this.SetToken(token);

            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/CheckIfVATExists", model);
            // The body is read as a JSON bool with no status check first.
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<PaSubject> GetSubjectWithVAT(string token, VATCheckRequest model) {
            this.SetToken(token);

            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetSubjectWithVAT", model);

            // Null on a failed status, so null covers both a failed call and no matching subject.
            if (!response.IsSuccessStatusCode)
                return null;

            return await response.Content.ReadAsAsync<PaSubject>();
        }

        /// <summary>
        /// Posts the whole subject and returns whatever the body deserializes to as PaSubject; the
        /// status is not checked.
        /// </summary>
        public async Task<PaSubject> Create(string token, PaSubject subject) {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/Create", subject);

            return await response.Content.ReadAsAsync<PaSubject>();
        }

        /// <summary>
        /// The server's answer comes back as SubjectUpdateResponse rather than the subject itself,
        /// and the status is not checked.
        /// </summary>
        public async Task<SubjectUpdateResponse> Update(string token, PaSubject subject) {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/Update", subject);

            return await response.Content.ReadAsAsync<SubjectUpdateResponse>();
        }

        /// <summary>
        /// SortImportedSubjects, InsertSubjects and InsertAndUpdateSubjects take the same
        /// SubjectImportData and return the same SubjectsImportSortedData; only the endpoint path
        /// differs.
        /// </summary>
        public async Task<SubjectsImportSortedData> SortImportedSubjects(string token, SubjectImportData subjects) {
            SetToken(token);
            // Send to client and read the server response
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/SortImportedSubjects", subjects);

            return await response.Content.ReadAsAsync<SubjectsImportSortedData>();
        }

        public async Task<SubjectsImportSortedData> InsertSubjects(string token, SubjectImportData subjects) {
            SetToken(token);
            // Send to client and read the server response
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/InsertSubjects", subjects);

            return await response.Content.ReadAsAsync<SubjectsImportSortedData>();
        }

        public async Task<SubjectsImportSortedData> InsertAndUpdateSubjects(string token, SubjectImportData subjects) {
            SetToken(token);
            // Send to client and read the server response
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/InsertAndUpdateSubjects", subjects);

            return await response.Content.ReadAsAsync<SubjectsImportSortedData>();
        }

        /// <summary>
        /// List warehouse subjects
        /// </summary>
        /// <param name="token"></param>
        /// <returns>List warehouse subjects</returns>
        public async Task<List<PaSubject>> GetWarehouses(string token, bool stockManageOnly = false, string searchTerm = "") {
            // Both filters travel in the path: the bool becomes True or False and the search is
            // escaped, with null treated as empty. For example, true and "a b" give
            // .../GetWarehouses/True/a%20b, while an empty search leaves the URL ending in a
            // slash.
            SetToken(token);
            // Send to client and read the server response
            var response = await this.GetAsync($"{this.ApiUrl}/Subject/GetWarehouses/{stockManageOnly}/{System.Uri.EscapeDataString(searchTerm ?? string.Empty)}");
            return await response.Content.ReadAsAsync<List<PaSubject>>();
        }

        public async Task<List<PaSubject>> GetSeparSalePriceWarehouses(string token) {
            SetToken(token);
            // Send to client and read the server response
            var response = await this.GetAsync($"{this.ApiUrl}/Subject/GetSeparSalePriceWarehouses");
            // Returns null on a failed status instead of an empty list, so callers must check for
            // null before iterating.
            if (!response.IsSuccessStatusCode)
                return null;

            return await response.Content.ReadAsAsync<List<PaSubject>>();
        }


        public async Task<List<PaSubject>> GetBanksAsync(string token) {
            SetToken(token);
            var response = await this.GetAsync($"{this.ApiUrl}/Subject/GetBanks");
            return await response.Content.ReadAsAsync<List<PaSubject>>();
        }

        /// <summary>
        /// The only search here that also sends LimitToSubjectId; it stays null unless the caller
        /// passes one.
        /// </summary>
        public async Task<List<PaSubject>> GetBuyersAsync(string token, string search, string limitToSubjectId = null) {
            this.SetToken(token);

            var request = new SearchRequest {
                Search = search,
                LimitToSubjectId = limitToSubjectId
            };

            // Send to client and read the server response
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetFilteredBuyers", request);
            return await response.Content.ReadAsAsync<List<PaSubject>>();
        }

        public async Task<List<PaSubject>> GetSuppliersAsync(string token, string search) {
            this.SetToken(token);

            var request = new SearchRequest {
                Search = search
            };

            // Send to client and read the server response
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetFilteredSuppliers", request);
            return await response.Content.ReadAsAsync<List<PaSubject>>();
        }

        /// <summary>
        /// List departments
        /// </summary>
        /// <param name="token"></param>
        /// <returns>List departments</returns>
        public async Task<List<PaSubject>> GetDepartments(string token) {
            SetToken(token);
            // Send to client and read the server response
            var response = await this.GetAsync($"{this.ApiUrl}/Subject/GetDepartments");
            return await response.Content.ReadAsAsync<List<PaSubject>>();
        }

        /// <summary>
        /// Returns SubjectBank entity for specific subject
        /// </summary>
        /// <param name="token"></param>
        /// <param name="anNo">Subject BankAcount AnNo</param>
        /// <returns>SubjectBank</returns>
        public async Task<SubjectBank> GetSubjectBankWithAnNo(string token, int anNo, string subjectId, string acType) {
            SetToken(token);
            // All three values go into the path as they stand, without escaping, in the order
            // anNo, subjectId, acType.
            var response = await this.GetAsync($"{this.ApiUrl}/Subject/GetSubjectBankWithAnNo/{anNo}/{subjectId}/{acType}");
            return await response.Content.ReadAsAsync<SubjectBank>();
        }

        public async Task<List<PaSubject>> GetMunicipalitiesAsync(string token, string search) {
            SetToken(token);
            var request = new SearchRequest {
                Search = search
            };

            // Send to client and read the server response
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetFilteredMunicipalities", request);
            return await response.Content.ReadAsAsync<List<PaSubject>>();
        }

        public async Task<List<PaSubject>> GetFilteredBanks(string token, string search) {

            this.SetToken(token);
            var request = new SearchRequest {
                Search = search
            };

            // Send to client and read the server response
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetFilteredBanks", request);
            return await response.Content.ReadAsAsync<List<PaSubject>>();
        }

        public async Task<PaCheckSubjectUsage> CheckSubjectUsage(string token, PaCheckSubjectUsage subject) {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/CheckSubjectUsage", subject);
            return await response.Content.ReadAsAsync<PaCheckSubjectUsage>();
        }

        public async Task<PaSubject> GetBankByCode(string token, string code) {
            SetToken(token);
            // The code is joined to the path as it stands, with no escaping, unlike the search
            // term in GetWarehouses.
            var response = await this.GetAsync($"{this.ApiUrl}/Subject/GetBankByCode/" + code);

            return await response.Content.ReadAsAsync<PaSubject>();
        }

        public async Task<string> GetSubjectPdfInfo(string token, SubjectPdfInfo subject) {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetSubjectPdfInfo", subject);

            // The body is returned as raw text rather than parsed.
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<List<PaSubject>> GetTransferWarehousesAsync(string token) {
            SetToken(token);
            var response = await this.GetAsync($"{this.ApiUrl}/Subject/GetTransferWarehouses");
            return await response.Content.ReadAsAsync<List<PaSubject>>();
        }

        public async Task<DeleteResponse> Remove(string token, GetByIdRequest model) {
            this.SetToken(token);
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/Remove", model);
            // Removal is requested by posting the id model, and the outcome comes back as
            // DeleteResponse with no status check.
            return await response.Content.ReadAsAsync<DeleteResponse>();
        }

        public async Task<List<SubjectBank>> GetSubjectBankAccountsAsync(string token, GetByIdRequest model) {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetSubjectBankAccounts", model);

            return await response.Content.ReadAsAsync<List<SubjectBank>>();
        }

        public async Task<List<SubjectBank>> GetFilteredSubjectBankAccounts(string token, SearchRequest model) {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetFilteredSubjectBankAccounts", model);

            return await response.Content.ReadAsAsync<List<SubjectBank>>();
        }

        public async Task<string> GetBankNameByCodeAsync(string token, string code) {
            SetToken(token);
            // Same unescaped path joining as GetBankByCode, but the body is returned as raw text
            // rather than parsed as PaSubject.
            var response = await GetAsync($"{this.ApiUrl}/Subject/GetBankNameByCode/" + code);

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<string> GetGoogleApiKey(string token) {
            SetToken(token);
            // The value is the raw response body, not parsed as JSON.
            var response = await GetAsync($"{this.ApiUrl}/Subject/GetGoogleApiKey");

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<string> GetNextId(string token, string acKey) {
            SetToken(token);
            // The key is wrapped in AcKeyRequestModel so it travels in the JSON body, and the
            // neighbouring id comes back as raw text.
            AcKeyRequestModel model = new AcKeyRequestModel { AcKey = acKey };
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/Next", model);

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<string> GetPrevId(string token, string acKey) {
            SetToken(token);
            AcKeyRequestModel model = new AcKeyRequestModel { AcKey = acKey };
            // Mirrors GetNextId, posting the same model shape to the Prev path.
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/Prev", model);

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<string> FillSubjLumpFieldAsync(string token, GetByIdRequest model) {
            SetToken(token);

            // Posts the id model and returns the body as raw text, as CheckSubjLumpPeriodsAsync
            // does with its own request.
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/FillSubjLumpField", model);

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<string> CheckSubjLumpPeriodsAsync(string token, CheckSubjLumpPeriodsRequest model) {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/CheckSubjLumpPeriods", model);

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<List<SubjectLumpContract>> GetSubjectLumpContractsAsync(string token, GetByIdRequest model) {
            SetToken(token);
            // Same id model as FillSubjLumpFieldAsync, but the body is parsed as a list of
            // SubjectLumpContract.
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/GetSubjectLumpContracts", model);

            return await response.Content.ReadAsAsync<List<SubjectLumpContract>>();
        }

        public async Task<PaasPrintingErrorResponse> SubjectsPrint(string token, SubjectPrintRequest data) {
            SetToken(token);
            // The path is sent exactly as written, and print errors come back as
            // PaasPrintingErrorResponse.
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/SubejctsPrint", data);

            return await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();
        }

        public async Task<bool> IsSubjRetailSale(string token, GetByIdRequest model) {
            SetToken(token);
            // The body is read as a JSON bool with no status check.
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Subject/IsSubjRetailSale", model);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<SetSubjTrvl> GetTrvlSubjectAsync(string token, string id) {
            SetToken(token);
            // The id goes into the query string unescaped, so a null id sends "?id=" with nothing
            // after it.
            var response = await this.GetAsync($"{this.ApiUrl}/Subject/GetTrvlSubject?id=" + id);
            return await response.Content.ReadAsAsync<SetSubjTrvl>();
        }
    }
}
