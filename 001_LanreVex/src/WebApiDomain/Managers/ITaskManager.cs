/*
 * Declares task and workflow access: paged task lists for a user, single task instances, metadata
 * and document keys looked up by workflow instance key, task invoice creation and paged chat logs.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public interface ITaskManager
    {
        PagedResult<TPaTask> GetTasks(PaTaskListRequest data, int userId);
        TPaWorkflowTaskInstance GetTask(int id);
        IQueryable<VMnDocumentMetaData> GetTaskMetadata(int anWorkflowInstanceKey);
        string GetTaskDocumentKey(int anWorkflowInstanceKey);
        PagedResult<TPaWorkflowTaskInstance> GetDocumentTasks(DocumentTaskListRequest data);
        TPaWorkflowTaskInstance GetLastDocumentTask(string documentAcKey);
        bool UpdateTaskMetadata(PaTask task);
        string CreateTaskInvoice(ScanTaskAction taskAction);
        /// <summary>
        /// Maps a task instance id to its workflow instance key, which GetTaskMetadata,
        /// GetTaskDocumentKey and GetLastTaskByWorkflowInstanceKey take as input.
        /// </summary>
        int GetTaskWorkflowInstanceKey(int taskInstanceId);
        TPaWorkflowTaskInstance GetLastTaskByWorkflowInstanceKey(int workflowInstanceKey);
        PagedResult<TaskChatLog> pPA_GetTaskChatLog(TaskChatLogRequest data);
    }
}
