/*
 * Serves workflow tasks and their documents. Task lists come from PaTaskListRequest for a user,
 * single tasks by instance id, and metadata and documents by workflow instance key. Updates,
 * invoice creation from a ScanTaskAction, paged chat logs and an authorization lookup with an
 * optional creation time complete the set. Task instance ids and workflow instance keys are
 * separate ints, and GetTaskWorkflowInstanceKey converts the first to the second.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.ProcedureModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITaskManager
    {
        /// <summary>
        /// Returns one TPaTaskList aggregate rather than a query, so paging or filtering must come
        /// through the request.
        /// </summary>
        TPaTaskList GetTasks(PaTaskListRequest data, int userId);

        TPaWorkflowTaskInstance GetTask(int id);

        IQueryable<VMnDocumentMetaData> GetTaskMetadata(int anWorkflowInstanceKey);

        TMnDocuments GetTaskDocument(int anWorkflowInstanceKey);

        IQueryable<TPaWorkflowTaskInstance> GetDocumentTasks(DocumentTaskListRequest data);

        TPaWorkflowTaskInstance GetLastDocumentTask(string documentAcKey);

        /// <summary>
        /// Takes a task instance id and returns one TPaWorkflowTaskInstance.
        /// </summary>
        TPaWorkflowTaskInstance GetNextTask(int taskInstanceId);

        /// <summary>
        /// Returns bool, letting the caller check the outcome of writing the metadata list.
        /// </summary>
        bool UpdateTaskMetadata(int taskId, List<PaTaskMetadata> taskMetadata);

        string CreateTaskInvoice(ScanTaskAction taskAction);

        int GetTaskWorkflowInstanceKey(int taskInstanceId);

        TPaWorkflowTaskInstance GetLastTaskByWorkflowInstanceKey(int workflowInstanceKey);
        string GetTaskOrderOrDocument(string taskDocumentKey);

        /// <summary>
        /// The only paged member here; the name is kept as it stands.
        /// </summary>
        PagedResult<TaskChatLog> pPA_GetTaskChatLog(TaskChatLogRequest data);

        TaskChatLog GetTaskChatLogLastEntry(TaskChatLogLastEntryRequest req);
        /// <summary>
        /// createdAt is nullable, so callers may pass null when no creation time is known.
        /// </summary>
        TPaTask GetTaskAuth(int taskId, DateTime? createdAt);
    }
}
