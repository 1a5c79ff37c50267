/*
 * Wraps the employee endpoints of the web API as async methods that each call SetToken with the
 * caller's token, build one URL from ApiUrl and the arguments, send a single GET or POST, and
 * return what the response body holds. Paged and salary queries get their query string from
 * PropertyHelper, single lookups put their argument in the path or query, and writes post the
 * object as JSON. Every method reads its result from the body; GetByUserId and GetWorkerByUserId
 * are the two that look at the status code first, turning a 404 into null.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Client for employee records, their leaders, contacts and the validation checks used on
    /// employee forms.
    /// </summary>
    public class PantheonApiEmployeeClient : PantheonApiBaseClient, IPantheonApiEmployeeClient
    {
        /// <summary>
        /// The provider is handed to the base class; ApiUrl, the prefix of every route below, is
        /// inherited rather than set here.
        /// </summary>
        public PantheonApiEmployeeClient(IApiUrlProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// This two-argument GetAsync is a separate overload: the one-string call inside it
        /// resolves to the inherited URL overload, not back to this method, so it does not recurse.
        /// </summary>
        public async Task<PagedResult<PaEmployee>> GetAsync(string token, PagedRequest data)
        {
            SetToken(token);

            // PropertyHelper's output is appended straight after /Employee with no separator added
            // here, so the query string is exactly what GenerateProperties returns.
            var response = await GetAsync(ApiUrl + "/Employee" + PropertyHelper.GenerateProperties(data));
            return await response.Content.ReadAsAsync<PagedResult<PaEmployee>>();
        }

        public async Task<PagedResult<PaEmployee>> GetEmployeesSideContent(string token, PagedRequest data)
        {
            SetToken(token);

            // Builds the same paging query as GetAsync against a different route and deserializes
            // the same PagedResult type.
            var response = await GetAsync(ApiUrl + "/Employee/GetEmployeesSideContent" + PropertyHelper.GenerateProperties(data));
            return await response.Content.ReadAsAsync<PagedResult<PaEmployee>>();
        }

        public async Task<PaEmployee> Create(string token, PaEmployee employee)
        {
            SetToken(token);

            // The type argument is inferred from employee; the returned object is the one
            // deserialized from the response body, not the instance that was passed in.
            HttpResponseMessage response = await this.PostAsJsonAsync(ApiUrl + "/Employee/Create", employee);
            return await response.Content.ReadAsAsync<PaEmployee>();
        }        
        
        public async Task<PaEmployee> GetByIdAsync(string token, GetByIdRequest model)
        {
            SetToken(token);

            // This uses the versioned v1/Employees route and reads only Id from the request model,
            // so a null model throws before any call is made.
            var response = await GetAsync(ApiUrl + "/v1/Employees/GetById?id=" + model.Id);
            return await response.Content.ReadAsAsync<PaEmployee>();
        }

        public async Task<PaEmployee> GetByIdAndDocTypeTrvlAsync(string token, string id, string docType)
        {
            SetToken(token);

            // The two strings are wrapped into a request object, so id and docType travel in the
            // JSON body rather than in the URL.
            GetByIdTrvlRequest model = new GetByIdTrvlRequest { Id = id, DocType = docType };
            // The trailing slash is part of the URL that is sent.
            var response = await this.PostAsJsonAsync<GetByIdTrvlRequest>(ApiUrl + "/v1/Employees/GetByIdTrvl/", model);
            return await response.Content.ReadAsAsync<PaEmployee>();
        }

        public async Task<PaEmployee> GetByUserUsername(string token, string username)
        {
            SetToken(token);

            // The username is appended to the path exactly as given.
            var response = await GetAsync(ApiUrl + "/Employee/GetByUserUsername/" + username);
            return await response.Content.ReadAsAsync<PaEmployee>();
        }

        public async Task<PaEmployee> GetByUserId(string token, int userId)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/Employee/GetByUserId/{userId}");
            // A 404 is treated as "no employee for this user" and becomes null; other error codes
            // still fall through to deserialization.
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }

            return await response.Content.ReadAsAsync<PaEmployee>();
        }

        public async Task<string> GetWorkerByUserId(string token, int userId)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/Employee/GetWorkerByUserId/{userId}");
            // The worker is returned as the raw response text, with no JSON parsing, so any
            // quoting the service adds is kept.
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<bool> CheckIfPersonalIdentificationNumberExists(string token, IdentificationNumberCheckRequest model)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync<IdentificationNumberCheckRequest>(ApiUrl + "/Employee/CheckIfPersonalIdentificationNumberExists", model);
            // The answer is the JSON boolean in the body; the status code is not checked before
            // reading it.
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<bool> CheckIfWorkerRegNoExists(string token, string workerRegNo)
        {
            SetToken(token);

            // The registration number is placed in the query string without URL encoding, so a
            // value containing & or # would be cut short or split.
            var response = await GetAsync(ApiUrl + "/Employee/CheckIfWorkerRegNoExists?workerRegNo=" + workerRegNo);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<string> Update(string token, PaEmployee employee)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync<PaEmployee>(ApiUrl + "/Employee/Update", employee);
            // Returns the raw response body as a string instead of a success flag, so callers have
            // to read the outcome from the service's text.
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<PaEmployeeSalaryData> GetSalaryAsync(string token, PaEmployeeSalaryRequest data)
        {
            SetToken(token);

            // Salary filters go through PropertyHelper into the query string, in the same way as
            // the paged employee lists.
            var response = await GetAsync(ApiUrl + "/Employee/SalaryReport" + PropertyHelper.GenerateProperties(data));
            return await response.Content.ReadAsAsync<PaEmployeeSalaryData>();
        }

        public async Task<PersonUinInfoResponse> GetEmployeeUIDAsync(string token, string uin)
        {
            SetToken(token);

            // The uin is appended as a path segment as given, and the body is read as
            // PersonUinInfoResponse.
            var response = await GetAsync(ApiUrl + "/Employee/uin-info/" + uin);
            return await response.Content.ReadAsAsync<PersonUinInfoResponse>();
        }

        public async Task<PersonAutoIds> GetAutoIds(string token)
        {
            SetToken(token);

            // Takes no argument besides the token; the route is fixed.
            var response = await GetAsync(ApiUrl + "/Employee/auto-ids");
            return await response.Content.ReadAsAsync<PersonAutoIds>();
        }

        public async Task<string> GetHolidayLoc(string token)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/Employee/get-holiday-loc");
            // Like GetWorkerByUserId, the body is returned as raw text rather than deserialized.
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<char> GetNameConfiguration(string token)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/Employee/GetNameConfiguration");
            // The name configuration comes back as a single character read through the JSON
            // formatter.
            return await response.Content.ReadAsAsync<char>();
        }

        public async Task<IEnumerable<ThrJob>> GetJobs(string token, string searchTerm)
        {
            SetToken(token);

            // Unlike most path and query values in this class, the search term is escaped, and
            // null is sent as an empty value; for example "sales lead" becomes
            // searchTerm=sales%20lead.
            var response = await GetAsync(ApiUrl + "/v1/Employees/GetJobs?searchTerm=" + System.Uri.EscapeDataString(searchTerm ?? string.Empty));
            return await response.Content.ReadAsAsync<IEnumerable<ThrJob>>();
        }

        /// <summary>
        /// Both leader lookups put the worker in the path and deserialize the same
        /// ThrPrsnWorkerGroup sequence; they differ only by route.
        /// </summary>
        public async Task<IEnumerable<ThrPrsnWorkerGroup>> GetLeaders(string token, string worker)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/v1/Employees/get-leaders/" + worker);
            return await response.Content.ReadAsAsync<IEnumerable<ThrPrsnWorkerGroup>>();
        }

        public async Task<IEnumerable<ThrPrsnWorkerGroup>> GetLastActiveJobLeaders(string token, string worker)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/v1/Employees/get-last-active-job-leaders/" + worker);
            return await response.Content.ReadAsAsync<IEnumerable<ThrPrsnWorkerGroup>>();
        }

        /// <summary>
        /// The returned groups are read into a concrete List, while the two lookups above return
        /// IEnumerable.
        /// </summary>
        public async Task<List<ThrPrsnWorkerGroup>> UpdateLeaders(string token, string worker, List<string> leaders)
        {
            SetToken(token);

            // The worker id goes in the query string and the leader ids form the JSON body; the
            // updated leader groups are returned.
            var response = await this.PostAsJsonAsync(ApiUrl + "/v1/Employees/update-leaders?worker=" + worker, leaders);
            return await response.Content.ReadAsAsync<List<ThrPrsnWorkerGroup>>();
        }

        public async Task<bool> GetVATValidation(string token, string taxId, string loc = null)
        {
            SetToken(token);

            // When loc is null the URL ends with a slash after the tax id, for example
            // ".../get-vat-validation/12345/", so the route has to accept a missing location.
            var url = ApiUrl + "/Employee/get-vat-validation/" + taxId + "/" + loc;

            // The bool is read from the body whatever status the service returns.
            var response = await GetAsync(url);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<string> GetIdentificationNumberValidation(string token, string indentificationNum)
        {
            SetToken(token);

            // The identification number is appended to the path as given, and the body text is
            // returned unparsed.
            var url = ApiUrl + "/Employee/get-identification-number-validation/" + indentificationNum;

            var response = await GetAsync(url);
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<int> GetActiveEmployeesCount(string token, string acWorker)
        {
            SetToken(token);

            // acWorker is appended to the path as given, and the count is read from the body as an
            // int.
            var response = await GetAsync(ApiUrl + "/Employee/get-active-employees-count/" + acWorker);

            return await response.Content.ReadAsAsync<int>();
        }

        public async Task<PaSubjectContact> GetWorkerContact(string token, string worker)
        {
            SetToken(token);

            // Both contact lookups return PaSubjectContact; this one names the worker in the path,
            // the next one sends no worker at all.
            var url = ApiUrl + "/Employee/get-worker-contact/" + worker;
            var response = await GetAsync(url);

            return await response.Content.ReadAsAsync<PaSubjectContact>();
        }

        public async Task<PaSubjectContact> GetCurrentWorkerContact(string token)
        {
            SetToken(token);

            var url = ApiUrl + "/Employee/get-current-worker-contact";
            var response = await GetAsync(url);

            return await response.Content.ReadAsAsync<PaSubjectContact>();
        }

        public async Task<bool> UserExistsForWorker(string token, string worker)
        {
            SetToken(token);

            // The existence check is the JSON boolean in the body, as with the other check methods
            // in this class.
            var url = ApiUrl + "/Employee/user-exists-for-worker/" + worker;
            var response = await GetAsync(url);

            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<string> GetEmployeeFullName(string token, string worker)
        {
            SetToken(token);

            // The full name is the raw body text, so any formatting or quoting the service writes
            // is kept.
            var url = ApiUrl + "/Employee/employee-fullname/" + worker;
            var response = await GetAsync(url);

            return await response.Content.ReadAsStringAsync();
        }
        public async Task<string> CheckUserStatus(string token, string worker)
        {
            SetToken(token);

            // The status is also returned as unparsed body text rather than as a typed value.
            var url = ApiUrl + "/Employee/CheckUserStatus/" + worker;
            var response = await GetAsync(url);
            return await response.Content.ReadAsStringAsync();
        }
        public async Task<bool> CheckEmployeeHasRecord(string token, string worker)
        {
            SetToken(token);

            // The worker is appended to the path as given and the bool is read from the body.
            var url = ApiUrl + "/Employee/check-employee-has-record/" + worker;
            var response = await GetAsync(url);

            return await response.Content.ReadAsAsync<bool>();
        }

        /// <summary>
        /// Unlike the worker-keyed checks above, this one takes the numeric user id.
        /// </summary>
        public async Task<bool> CheckEmployeeHasPersonalFolder(string token, int userId)
        {
            SetToken(token);

            // The user id is an int interpolated into the path, so no escaping is needed.
            var response = await GetAsync($"{ApiUrl}/Employee/EmployeeHasPersonalFolder/{userId}");

            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
