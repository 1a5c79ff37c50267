using Microsoft.AspNetCore.Http;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using LanreVex.WFClient.PantheonApi;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WFClient
{
    /// <summary>
    /// Task and workflow calls; each runs the WF API process of its name at {api url}/{domain}.
    /// </summary>
    public class WFApiTaskClient : WFApiBaseClientPaas, IWFApiTaskClient
    {
        public WFApiTaskClient(IHttpContextAccessor httpContext, string apiUrl) : base(httpContext, apiUrl) { }

        public Task<ChangeTaskStatusResponse> ChangeTaskStatus(WFApiData auth, ChangeTaskActionRequest data)
            => Send<ChangeTaskStatusResponse>(auth, "process/ChangeTaskStatus/wait" + PropertyHelper.GenerateProperties(data));

        public async Task<bool> RedirectTask(WFApiData auth, RedirectTaskActionRequest data)
            => (await Send(auth, "process/RedirectTask/wait" + PropertyHelper.GenerateProperties(data))).IsSuccessStatusCode;

        public Task<TaskStatusesResponse> GetTaskStatusesAsync(WFApiData auth, TaskStatusesRequest data)
            => Send<TaskStatusesResponse>(auth, "process/TaskStatuses/wait" + PropertyHelper.GenerateProperties(data));

        public Task<TaskVariablesResponse> GetTaskVariablesAsync(WFApiData auth, int workflowInstanceKey)
            => Send<TaskVariablesResponse>(auth, "process/TaskVariables/wait?WorkflowInstanceKey=" + workflowInstanceKey);

        public Task<WorkflowVariablesResponse> GetWorkflowVariablesAsync(WFApiData auth, int workflowInstanceKey)
            => Send<WorkflowVariablesResponse>(auth, "process/WorkflowVariables/wait?WorkflowInstanceKey=" + workflowInstanceKey);

        public async Task<string> RunWorkflow(WFApiData auth, WorkflowRequest data)
            => await (await Send(auth, "process/workflow/wait" + PropertyHelper.GenerateProperties(data))).Content.ReadAsStringAsync();
    }

    /// <summary>
    /// Codebook import through the printing process: the form template named in the request gives
    /// the rows (Dataset); the marked rows are sent back the same way to be written.
    /// </summary>
    public class WFApiCodebookClient : WFApiBaseClientPaas, IWFApiCodebookClient
    {
        public WFApiCodebookClient(IHttpContextAccessor httpContext, string apiUrl) : base(httpContext, apiUrl) { }

        public Task<T> GetCodeBookImport<T>(WFApiData auth, GetImportCodebookDataRequest data)
            => Send<T>(auth, "process/printing/wait" + PropertyHelper.GenerateProperties(data));

        public async Task<List<T>> GetCodeBookImportDataset<T>(WFApiData auth, GetImportCodebookDataRequest data)
            => (await GetCodeBookImport<GetImportCodebookDataResponse<T>>(auth, data))?.Dataset;

        public async Task<bool> CodeBookImport(WFApiData auth, GetImportCodebookDataRequest data, List<ImportCodebook> items)
            => (await Send(auth, "process/printing/wait" + PropertyHelper.GenerateProperties(data), new { Dataset = items })).IsSuccessStatusCode;
    }

    /// <summary>
    /// Mail settings of the user or, with forCompany, of the company, by service (info, pop3,
    /// smtp, imap).
    /// </summary>
    public class WFApiMailboxClient : WFApiBaseClientPaas, IWFApiMailboxClient
    {
        public WFApiMailboxClient(IHttpContextAccessor httpContext, string apiUrl) : base(httpContext, apiUrl) { }

        public Task<UserMailData> GetMailData(WFApiData auth, string service, bool forCompany)
            => Send<UserMailData>(auth, "process/GetMailData/wait" + PropertyHelper.GenerateProperties(new { Service = service, ForCompany = forCompany }));

        public Task<PostMailDataResponse> PostMailData(WFApiData auth, UserMailData data)
            => Send<PostMailDataResponse>(auth, "process/PostMailData/wait", data);

        public Task<TestConnectionResult> TestConnection(WFApiData auth, string service, bool forCompany)
            => Send<TestConnectionResult>(auth, "process/TestConnection/wait" + PropertyHelper.GenerateProperties(new { Service = service, ForCompany = forCompany }));

        public Task<TestConnectionResult> TestServerConnection(WFApiData auth, string service, bool forCompany)
            => TestConnection(auth, service, forCompany);

        public async Task<bool> UpdateLoginPassword(WFApiData auth, int loginQId, string password)
            => (await Send(auth, "process/UpdateLoginPassword/wait", new { LoginQId = loginQId, Password = password })).IsSuccessStatusCode;
    }

    /// <summary>
    /// The company's PaaS instance: its info, stopping it, and its fiscal certificate (the file
    /// travels as the raw body).
    /// </summary>
    public class WFApiCompanyClient : WFApiBaseClientPaas, IWFApiCompanyClient
    {
        public WFApiCompanyClient(IHttpContextAccessor httpContext, string apiUrl) : base(httpContext, apiUrl) { }

        public Task<CompanyVersionInfoResponse> GetCompanyData(WFApiData auth)
            => Send<CompanyVersionInfoResponse>(auth, "info", null, HttpMethod.Get);

        public Task KillPaas(WFApiData auth, bool force)
            => Send(auth, "kill?force=" + force);

        public Task StopPantheon(WFApiData auth)
            => Send(auth, "stopPantheon");

        public Task<UploadCertificateResponse> UploadCertificate(WFApiData auth, UploadCertificateRequest data, int? userId = null)
            => Send<UploadCertificateResponse>(auth, "process/UploadCertificate/wait" + PropertyHelper.GenerateProperties(new { data.Password, data.SerialNumber, DateValidTo = data.DateValidTo.ToString("yyyy-MM-dd"), data.Issuer, data.Pac, UserId = userId }), data.Content);
    }

    /// <summary>
    /// Absence and vacation forms: the form is prepared by the printing process, filled in
    /// through its job, and a dialog of it is answered by response and checksum.
    /// </summary>
    public class WFApiTimerecordClient : WFApiBaseClientPaas, IWFApiTimerecordClient
    {
        public WFApiTimerecordClient(IHttpContextAccessor httpContext, string apiUrl) : base(httpContext, apiUrl) { }

        public async Task<string> GetAbsenceResponse(WFApiData auth, AbsenceRequest data)
            => await (await Send(auth, "process/printing/wait" + PropertyHelper.GenerateProperties(data))).Content.ReadAsStringAsync();

        public async Task<string> SubmitAbsenceForm(WFApiData auth, AbsencePAASForm absencePAASForm, int jobId)
            => await (await Send(auth, "job/" + jobId, absencePAASForm)).Content.ReadAsStringAsync();

        public Task<object> SubmitVacationForm(WFApiData auth, string dialogResponse, string dialogChecksum)
            => Send<object>(auth, "process/printing/wait" + PropertyHelper.GenerateProperties(new { DialogResponse = dialogResponse, DialogChecksum = dialogChecksum }));
    }

    /// <summary>
    /// Starts the approval workflow of a travel order.
    /// </summary>
    public class WFApiTravelOrdersClient : WFApiBaseClientPaas, IWFApiTravelOrdersClient
    {
        public WFApiTravelOrdersClient(IHttpContextAccessor httpContext, string apiUrl) : base(httpContext, apiUrl) { }

        public Task<object> RunWorkflow(WFApiData auth, TravelOrderApproveRequest data)
            => Send<object>(auth, "process/workflow/wait" + PropertyHelper.GenerateProperties(data));
    }
}
