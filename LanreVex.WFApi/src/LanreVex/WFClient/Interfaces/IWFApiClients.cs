/*
 * Declares asynchronous client contracts for one remote API, grouped by area: time records, travel
 * orders, tasks, codebooks, mailbox settings and company administration. Each method takes a
 * WFApiData value as its first argument, and none of these interfaces holds state of its own.
 */
using LanreVex.WFApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WFClient.Interfaces
{
    /// <summary>
    /// Every member takes the caller's authentication data first and returns raw strings or untyped
    /// objects.
    /// </summary>
    public interface IWFApiTimerecordClient
    {
        Task<string> GetAbsenceResponse(WFApiData auth, AbsenceRequest data);
        Task<string> SubmitAbsenceForm(WFApiData auth, AbsencePAASForm absencePAASForm, int jobId);
        /// <summary>
        /// Unlike the form-based submit above, this one takes a dialog response and its checksum as
        /// two separate strings.
        /// </summary>
        Task<object> SubmitVacationForm(WFApiData auth, string dialogResponse, string dialogChecksum);
    }
    public interface IWFApiTravelOrdersClient
    {
        /// <summary>
        /// Returns an untyped object, while the task client's RunWorkflow returns a string.
        /// </summary>
        Task<object> RunWorkflow(WFApiData auth, TravelOrderApproveRequest data);
    }
    public interface IWFApiTaskClient
    {
        Task<ChangeTaskStatusResponse> ChangeTaskStatus(WFApiData auth, ChangeTaskActionRequest data);
        Task<bool> RedirectTask(WFApiData auth, RedirectTaskActionRequest data);
        Task<TaskStatusesResponse> GetTaskStatusesAsync(WFApiData auth, TaskStatusesRequest data);
        /// <summary>
        /// This and the next method both look up by the same integer workflowInstanceKey.
        /// </summary>
        Task<TaskVariablesResponse> GetTaskVariablesAsync(WFApiData auth, int workflowInstanceKey);
        Task<WorkflowVariablesResponse> GetWorkflowVariablesAsync(WFApiData auth, int workflowInstanceKey);
        Task<string> RunWorkflow(WFApiData auth, WorkflowRequest data);
    }
    public interface IWFApiCodebookClient
    {
        /// <summary>
        /// The caller chooses T; the single-result and list variants share one request type.
        /// </summary>
        Task<T> GetCodeBookImport<T>(WFApiData auth, GetImportCodebookDataRequest data);
        Task<List<T>> GetCodeBookImportDataset<T>(WFApiData auth, GetImportCodebookDataRequest data);
        /// <summary>
        /// Reuses the same request type as the two reads and sends the items list alongside it.
        /// </summary>
        Task<bool> CodeBookImport(WFApiData auth, GetImportCodebookDataRequest data, List<ImportCodebook> items);
    }
    public interface IWFApiMailboxClient
    {
        /// <summary>
        /// This method and the two connection tests share the service name and forCompany flag
        /// pair.
        /// </summary>
        Task<UserMailData> GetMailData(WFApiData auth, string service, bool forCompany);
        Task<PostMailDataResponse> PostMailData(WFApiData auth, UserMailData data);
        Task<TestConnectionResult> TestConnection(WFApiData auth, string service, bool forCompany);
        Task<TestConnectionResult> TestServerConnection(WFApiData auth, string service, bool forCompany);
        Task<bool> UpdateLoginPassword(WFApiData auth, int loginQId, string password);
    }
    public interface IWFApiCompanyClient
    {
        Task<CompanyVersionInfoResponse> GetCompanyData(WFApiData auth);
        /// <summary>
        /// This method and the next return a bare Task, so callers see completion or an exception
        /// but no result value.
        /// </summary>
        Task KillPaas(WFApiData auth, bool force);
        Task StopPantheon(WFApiData auth);
        /// <summary>
        /// userId defaults to null, so callers may leave it out.
        /// </summary>
        Task<UploadCertificateResponse> UploadCertificate(WFApiData auth, UploadCertificateRequest data, int? userId = null);
    }
}
