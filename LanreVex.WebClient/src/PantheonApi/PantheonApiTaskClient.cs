/*
 * Wraps the server's Task endpoints. Each method passes the token to SetToken, sends one GET or
 * JSON POST to ApiUrl plus /Task/..., and reads the body into a task contract. RunTaskActionAsync,
 * RedirectTaskAsync and UpdateMetadata check the status themselves, while the rest read the body
 * whatever the status. UserDropDownValues is the only method that reshapes its result, turning
 * user lookup rows into key and value pairs.
 */
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Net.Http;
using System.Threading.Tasks;
using System.Linq;

namespace LanreVex.WebClient.PantheonApi {
    /// <summary>
    /// Keeps no fields; every call builds its URL from ApiUrl after SetToken.
    /// </summary>
    public class PantheonApiTaskClient : PantheonApiBaseClient, IPantheonApiTaskClient {
        /// <summary>
        /// The IApiUrlProvider is handed straight to the base constructor.
        /// </summary>
        public PantheonApiTaskClient(IApiUrlProvider apiUrlProvider)
            : base(apiUrlProvider) {
        }

        /// <summary>
        /// The list request is posted as the JSON body, and the page comes back as
        /// PagedResult&lt;PaTask&gt;.
        /// </summary>
        public async Task<PagedResult<PaTask>> GetTasksAsync(string token, PaTaskListRequest data) {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Task/Get", data);
            return await response.Content.ReadAsAsync<PagedResult<PaTask>>();
        }

        public async Task<PaTask> GetTaskAsync(string token, int id) {
            SetToken(token);

            // Send to the task client and read the server response
            var response = await this.GetAsync($"{this.ApiUrl}/Task/GetTask/{id}");
            return await response.Content.ReadAsAsync<PaTask>();
        }

        public async Task<AbsenceTaskVariablesResponse> GetAbsenceTaskVariablesAsync(string token, int workflowInstanceKey) {
            SetToken(token);

            // Send to the task client and read the server response
            var response = await this.GetAsync($"{this.ApiUrl}/Task/GetAbsenceTaskVariables/{workflowInstanceKey}");
            return await response.Content.ReadAsAsync<AbsenceTaskVariablesResponse>();
        }

        public async Task<PaTask> GetLastOpenTask(string token, string documentAcKey) {
            SetToken(token);

            // The document key is placed in the path unescaped.
            var response = await this.GetAsync($"{this.ApiUrl}/Task/GetLastOpenTask/{documentAcKey}");
            return await response.Content.ReadAsAsync<PaTask>();
        }

        public async Task<PaTask> GetNextTask(string token, int taskInstanceId) {
            SetToken(token);

            var response = await this.GetAsync($"{this.ApiUrl}/Task/GetNextTask/{taskInstanceId}");
            return await response.Content.ReadAsAsync<PaTask>();
        }

        public async Task<string> RunTaskActionAsync(string token, TaskActionRequest data) {
            SetToken(token);

            // This path ends in a slash, as do RedirectTask, Metadata and GetDocumentTasks. There
            // are three outcomes: a failed status gives null, a success gives the body text, and a
            // null text becomes empty, so only null means failure.
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Task/RunTaskAction/", data);

            if (response.IsSuccessStatusCode) {
                var text = await response.Content.ReadAsStringAsync();
                return text ?? string.Empty;
            }

            return null;
        }

        public async Task<PaTask> CheckTaskInstance(string token, int id) {
            SetToken(token);

            // The id goes into the path, and the body is read as PaTask whatever the status.
            var response = await this.GetAsync($"{this.ApiUrl}/Task/CheckTaskInstance/{id}");
            return await response.Content.ReadAsAsync<PaTask>();
        }

        /// <summary>
        /// The result is true only when the server answers with a success status.
        /// </summary>
        public async Task<bool> RedirectTaskAsync(string token, RedirectTaskRequest data) {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Task/RedirectTask/", data);

            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Like RedirectTaskAsync, this returns true only when the response status is a success.
        /// </summary>
        public async Task<bool> UpdateMetadata(string token, PaTask data) {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Task/Metadata/", data);

            return response.IsSuccessStatusCode;
        }

        public async Task<PagedResult<PaTask>> GetDocumentTasksAsync(string token, DocumentTaskListRequest data) {
            SetToken(token);

            // Paged like GetTasksAsync, but it takes a DocumentTaskListRequest.
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Task/GetDocumentTasks/", data);
            return await response.Content.ReadAsAsync<PagedResult<PaTask>>();
        }

        public async Task<System.Collections.Generic.IEnumerable<Select2Response>> UserDropDownValues(string token, string searchTerm) {
            SetToken(token);
            // The search term is escaped. If it is empty, the URL ends in a slash.
            var users = await (await GetAsync($"{this.ApiUrl}/Task/get-users-lookup/" + System.Uri.EscapeDataString(searchTerm ?? string.Empty))).Content.ReadAsAsync<System.Collections.Generic.IEnumerable<UserLookupItems>>();

            // Each row becomes Key = UserId as text and Value = "Worker | date". An end date on
            // the fifth of March renders as 05.03 followed by the four-digit year, and a missing
            // date leaves "Worker | ". Select is deferred, so the mapping runs each time the
            // result is enumerated.
            return users.Select(x => new Select2Response { Key = x.UserId.ToString(), Value = $"{x.Worker} | {(x.TaskEndDate.HasValue ? x.TaskEndDate.Value.ToString("dd.MM.yyyy") : string.Empty)}" });
        }

        public async Task<PagedResult<TaskChatLog>> GetTaskChatLog(string token, TaskChatLogRequest data) {
            SetToken(token);

            // Send to the client and read the server response
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Task/GetTaskChatLog", data);
            // The body is read as a paged TaskChatLog result with no status check.
            return await response.Content.ReadAsAsync<PagedResult<TaskChatLog>>();
        }

        public async Task<System.Collections.Generic.List<PaTaskVariable>> GetTaskStatusVariables(string token, int id) {
            // The id reaches the URL through PropertyHelper.GenerateProperties on an anonymous
            // object, and its output is appended straight after the path with nothing added
            // between.
            SetToken(token);

            // Send to the client and read the server response
            var response = await this.GetAsync(this.ApiUrl + "/Task/GetTaskStatusVariables" + PropertyHelper.GenerateProperties(new { id = @id }));
            return await response.Content.ReadAsAsync<System.Collections.Generic.List<PaTaskVariable>>();
        }

        public async Task<TaskChatLog> GetTaskChatLogLastEntry(string token, TaskChatLogLastEntryRequest req) {
            SetToken(token);

            // Returns a single TaskChatLog, read from the body whatever the status.
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/Task/GetTaskChatLogLastEntry", req);
            return await response.Content.ReadAsAsync<TaskChatLog>();
        }
    }

}
