/*
 * Declares task operations: paging a user's task list, loading one workflow task instance, reading
 * and updating its metadata, and listing a document's tasks.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    // Interface for TaskManager
    public interface ITaskManager
    {
        PagedResult<TPaTask> GetTasks(PaTaskListRequest data, int userId);
        TPaWorkflowTaskInstance GetTask(int id);
        /// <summary>
        /// The result is an IQueryable, so callers can add filters and paging before it is
        /// enumerated.
        /// </summary>
        IQueryable<VMnDocumentMetaData> GetTaskMetadata(int anWorkflowInstanceKey);
        string GetTaskDocumentKey(int anWorkflowInstanceKey);
        PagedResult<TPaWorkflowTaskInstance> GetDocumentTasks(DocumentTaskListRequest data);
        bool UpdateTaskMetadata(PaTask task);
    }
}
