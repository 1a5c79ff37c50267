/*
 * Reads workflow tasks, their linked documents, metadata and chat logs for the API, and creates
 * documents from scanned tasks. Task lists come from the pPA_WorkflowGatherTasks procedure, which
 * is called only after a temp-table script has run on the context's connection; the rows are then
 * filtered, sorted and paged in memory. The other lookups query the entity sets directly and
 * follow document links to task instances and on to workflow instance keys. Lookups that find
 * nothing return null, or 0 for a missing workflow key, rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers;

public class TaskManager:BaseManager<TPaTask>,ITaskManager
{
	public TaskManager(PantheonDbContext context) : base(context)
	{
	}

	public TPaTaskList GetTasks(PaTaskListRequest data, int userId) 
	{
		// The context's own connection; the context disposes it.
		var cmd = this.Context.Database.GetDbConnection();
		{
			// The temp-table script runs on the same connection object ahead of the procedure call
			// below, so it must stay before it.
			var script = StockProceduresHelper.GetScript(cmd, "ppa_temp_tables_create_text", "lPA_CalnedarTasks", 0);
			StockProceduresHelper.ExecuteSqlQueryScript(cmd, script);

			using (cmd.CreateCommand())
			{
				var tasks = SpCall.WithContext(Context)
					.WithSpName("pPA_WorkflowGatherTasks")
					.WithParameter("@p_dDateFrom", data.DateFrom == null ? DBNull.Value : data.DateFrom.Value)
					.WithParameter("@p_dDateTo", data.DateTo == null ? DBNull.Value : data.DateTo.Value)
					.WithParameter("@p_cIsFinishedTask", data.DisplayOnlyUnfinishedTasks ? "F" : DBNull.Value)
					.WithParameter("@p_cSubject", DBNull.Value)
					.WithParameter("@p_nAmountFrom", DBNull.Value)
					.WithParameter("@p_nAmountTo", DBNull.Value)
					.WithParameter("@p_cUsers", data.DisplayOnlyUserTasks ? userId : DBNull.Value)
					.WithParameter("@p_cDeli", ';')
					.WithParameter("@p_cFindMetaData", "T")
					.ExecuteScript<TPaTask>().ToList();

				// The search value comes from the raw keywords, before the lowering and '%'
				// stripping below change them.
				var searchValue = SearchFilterHelper.GetSearchValue(data.Keywords);
				data.Keywords = !string.IsNullOrEmpty(data.Keywords) ? data.Keywords.ToLower() : data.Keywords;
				data.Keywords = data.Keywords?.Replace("%", string.Empty);
				var tasksQuery = tasks.AsQueryable();
				// The procedure rows were already copied into a list, so every filter, sort and
				// page step here runs in memory. When the search value contains '%', the keyword
				// match on title, key, key view, subject and subject name is skipped and only the
				// column filter on subject, key and key view applies.
				var filteredQuery = (!string.IsNullOrEmpty(data.Keywords) && !searchValue.Contains("%")
						? tasksQuery.Where(x =>
							x.AcTaskTitle.ToLower().Contains(data.Keywords)
							|| x.AcKey.ToLower().StartsWith(data.Keywords)
							|| x.AcKeyView.ToLower().StartsWith(data.Keywords)
							|| x.AcSubject.ToLower().StartsWith(data.Keywords)
							|| x.AcSubjectName.ToLower().StartsWith(data.Keywords))
						: tasksQuery)
					.Filter(data)
					.Filter(new List<string> { "AcSubject", "AcKey", "AcKeyView" }, searchValue);
				// TotalCount is taken from the filtered query before paging, so it counts every
				// match, not just the returned page.
				var baseQuery = filteredQuery.Sort(data).Paginate(data);

				return new TPaTaskList
				{
					Tasks = baseQuery,
					TotalCount = filteredQuery.Count()
				};
			}
		}

	}

	 public TPaTask GetTaskAuth(int taskId, DateTime? createdAt)
	{
		var cmd = Context.Database.GetDbConnection();
		var script = StockProceduresHelper.GetScript(cmd, "ppa_temp_tables_create_text", "lPA_CalnedarTasks", 0);
		StockProceduresHelper.ExecuteSqlQueryScript(cmd, script);
		using (cmd.CreateCommand())
		{
			// The procedure window runs from the creation time, or from now when none is given, to
			// one day later; for a creation time of 10:00 the window ends at 10:00 the next day.
			var from = createdAt.HasValue ? createdAt.Value : DateTime.Now;
			var tasks = SpCall.WithContext(Context)
				.WithSpName("pPA_WorkflowGatherTasks")
				.WithParameter("@p_dDateFrom", from)
				.WithParameter("@p_dDateTo", from.AddDays(1))
				.WithParameter("@p_cIsFinishedTask", DBNull.Value)
				.WithParameter("@p_cSubject", DBNull.Value)
				.WithParameter("@p_nAmountFrom", DBNull.Value)
				.WithParameter("@p_nAmountTo", DBNull.Value)
				.WithParameter("@p_cUsers", DBNull.Value)
				.WithParameter("@p_cDeli", ';')
				.WithParameter("@p_cFindMetaData", "T")
				.ExecuteScript<TPaTask>();

			// SingleOrDefault throws if two gathered rows share the task id, and gives null if the
			// task is not in the window.
			return tasks.AsEnumerable().SingleOrDefault(x => x.AnQId == taskId);
		}
	}

	public TPaWorkflowTaskInstance GetTask(int id)
	{
		// Eager-loads the task log and each linked document with its document type, so callers can
		// read them without further queries.
		return Context.TPaWorkflowTaskInstance
			.Include(i => i.VPaWorkflowTaskLog)
			.Include(t => t.TMnLinkDocumentsWf)
			.ThenInclude(t => t.AnDocument)
			.ThenInclude(t => t.AcDocTypeNavigation)
			.SingleOrDefault(x => x.AnId == id);
	}

	public IQueryable<VMnDocumentMetaData> GetTaskMetadata(int anWorkflowInstanceKey)
	{
		// Deferred subquery of the metadata rows of every document linked to any task instance of
		// this workflow instance key.
		var metadata = Context.TPaWorkflowTaskInstance
			.Where(x => x.AnWorkflowInstanceKey == anWorkflowInstanceKey)
			.Include(i => i.TMnLinkDocumentsWf)
			.ThenInclude(t => t.AnDocument)
			.ThenInclude(t => t.DocumentMetaData)
			.SelectMany(s => s.TMnLinkDocumentsWf.Select(sel => sel.AnDocument).SelectMany(se => se.DocumentMetaData));
			
		// Keeps only visible metadata rows whose id appears in the subquery; nothing runs until
		// the caller enumerates the result.
		return this.Context.VMnDocumentMetaData.Where(x => x.AcVisible == "T" && metadata.Any(a => a.AnQid.Equals(x.AnQid)));
	}

	public TMnDocuments GetTaskDocument(int anWorkflowInstanceKey)
	{
		var task = (from t in Context.TPaWorkflowTaskInstance
			.Where(x => x.AnWorkflowInstanceKey == anWorkflowInstanceKey)
			.Include(i => i.TMnLinkDocumentsWf)
			.ThenInclude(t => t.AnDocument)
			.ThenInclude(t => t.AcDocTypeNavigation)
			select t).FirstOrDefault();

		// Gives the first linked document of the first matching task instance, or null when there
		// is no instance or it has no links.
		return task?.TMnLinkDocumentsWf != null && task.TMnLinkDocumentsWf.Any() ? task.TMnLinkDocumentsWf.FirstOrDefault().AnDocument : null;
	}

	public IQueryable<TPaWorkflowTaskInstance> GetDocumentTasks(DocumentTaskListRequest data)
	{
		// The chain runs from the document key to the link rows, then to task instance ids, then
		// to workflow instance keys, and finally to all task instances sharing those keys. Each
		// empty step returns null, not an empty query.
		var document = Context.TMnDocument.SingleOrDefault(s => s.AcKey.Equals(data.DocumentId));
		if (document == null)
		{
			return null;
		}
			
		var mailItemIds = (from doc in Context.TMnLinkDocumentsWf
			where doc.AnDocumentQid == document.AnQid
			select doc.AnTaskInstId); 

		if (mailItemIds == null || !mailItemIds.Any())
		{
			return null;
		}

		var mainTasksWorkflowInstanceKeys = (from doc in Context.TPaWorkflowTaskInstance
			where mailItemIds.Contains(doc.AnId)
			select doc.AnWorkflowInstanceKey);

		if (mainTasksWorkflowInstanceKeys == null || !mainTasksWorkflowInstanceKeys.Any())
		{
			return null;
		}
			
		// The result includes every instance of the matched workflows, not only the ones linked
		// directly to the document.
		return (from doc in Context.TPaWorkflowTaskInstance
			where mainTasksWorkflowInstanceKeys.Contains(doc.AnWorkflowInstanceKey)
			select doc);
	}

	public TPaWorkflowTaskInstance GetLastDocumentTask(string documentAcKey)
	{
		// Uses the same document-to-workflow chain as GetDocumentTasks, ending with a single task.
		var document = Context.TMnDocument.SingleOrDefault(s => s.AcKey.Equals(documentAcKey));
		if (document == null)
		{
			return null;
		}
			
		var mailItemIds = (from doc in Context.TMnLinkDocumentsWf
			where doc.AnDocumentQid == document.AnQid
			select doc.AnTaskInstId); 

		if (mailItemIds == null || !mailItemIds.Any())
		{
			return null;
		}

		var mainTasksWorkflowInstanceKeys = (from doc in Context.TPaWorkflowTaskInstance
			where mailItemIds.Contains(doc.AnId)
			select doc.AnWorkflowInstanceKey);

		if (mainTasksWorkflowInstanceKeys == null || !mainTasksWorkflowInstanceKeys.Any())
		{
			return null;
		}
			
		// Among tasks of the matched workflows whose AcCompleted is not "T", picks the one created
		// last, with its documents and user loaded.
		return Context.TPaWorkflowTaskInstance
			.Include(i => i.TMnLinkDocumentsWf)
			.ThenInclude(th => th.AnDocument)
			.Include(i => i.User)
			.OrderBy(o => o.AdCreatedOn)
			.LastOrDefault(x => mainTasksWorkflowInstanceKeys.Contains(x.AnWorkflowInstanceKey) && x.AcCompleted != "T");
	}

	public TPaWorkflowTaskInstance GetNextTask(int taskInstanceId)
	{
		 // The given task supplies the workflow instance key and user that the search below must
		 // match.
		 var currentTask = Context.TPaWorkflowTaskInstance.SingleOrDefault(x => x.AnId == taskInstanceId);

	        // Returns the uncompleted task with the highest id in the same workflow instance and
	        // for the same user; this can be the given task itself.
	        return Context.TPaWorkflowTaskInstance
		        .OrderBy(x => x.AnId)
		        .LastOrDefault(x => x.AcCompleted != "T" && x.AnWorkflowInstanceKey == currentTask.AnWorkflowInstanceKey && x.AnUserId == currentTask.AnUserId);
	}

	public bool UpdateTaskMetadata(int taskId, List<PaTaskMetadata> taskMetadata)
	{
		var task = Context.TPaWorkflowTaskInstance.SingleOrDefault(x => x.AnId == taskId);

		if (task == null)
		{
			return false;
		}

		// A task without a workflow instance key has no metadata to check, so it fails like a
		// missing task.
		var dbMetadata = task.AnWorkflowInstanceKey.HasValue ? GetTaskMetadata(task.AnWorkflowInstanceKey.Value).ToList() : null;
		if (dbMetadata == null)
		{
			return false;
		}
        
		// Checks stop at the first unknown metadata id or empty mandatory value and return false;
		// values assigned for earlier entries stay on their objects.
		foreach (var metadata in taskMetadata)
		{
			var documentMetadata = dbMetadata.FirstOrDefault(x => x.AnQid == metadata.MetadataId);
			if (documentMetadata == null || documentMetadata.AcMandatory == "T" && string.IsNullOrEmpty(metadata.Value))
			{
				return false;
			}
			documentMetadata.AcValue = metadata.Value;
		}

		return true;
	}

	public string CreateTaskInvoice(ScanTaskAction taskAction)
	{
		using (var cmd = Context.Database.GetDbConnection().CreateCommand())
		{
			// Calls the procedure directly with output parameters rather than through SpCall.
			cmd.CommandText = "pHE_WFCreateDocument";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			
			cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cDepartment", string.IsNullOrEmpty(taskAction.DepartmentId) ? string.Empty : taskAction.DepartmentId));
			cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cDocType", taskAction.DocType));
			cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_dDate", taskAction.ScanDate.Date));
			cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cSubject", taskAction.SubjectId));
			cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cWarehouse", taskAction.WarehouseId ?? string.Empty));

			// The returned key is limited to 13 characters; status and error are declared with
			// size -1, meaning unbounded text.
			var param = new Microsoft.Data.SqlClient.SqlParameter("@p_cKey", System.Data.SqlDbType.NVarChar, 13);
			param.Direction = System.Data.ParameterDirection.Output;
			cmd.Parameters.Add(param);

			param = new Microsoft.Data.SqlClient.SqlParameter("@p_cStatus", System.Data.SqlDbType.NVarChar, -1);
			param.Direction = System.Data.ParameterDirection.Output;
			cmd.Parameters.Add(param);

			param = new Microsoft.Data.SqlClient.SqlParameter("@p_cError", System.Data.SqlDbType.NVarChar, -1);
			param.Direction = System.Data.ParameterDirection.Output;
			cmd.Parameters.Add(param);

			cmd.Parameters["@p_cKey"].Value = "";
			cmd.Parameters["@p_cStatus"].Value = "";
			cmd.Parameters["@p_cError"].Value = "";

			// Opens the connection only when it is closed, so a connection the context already
			// opened is reused.
			if (cmd.Connection.State != System.Data.ConnectionState.Open) cmd.Connection.Open();
			var reader = cmd.ExecuteNonQuery();

			// Status and error are read; a procedure that reports an error gives an empty key,
			// which the callers answer as a failure.
			var key = cmd.Parameters["@p_cKey"].Value.ToString();
			var status = cmd.Parameters["@p_cStatus"].Value.ToString();
			var error = cmd.Parameters["@p_cError"].Value.ToString();

			return string.IsNullOrEmpty(error) ? key : string.Empty;
		}
	}

	public int GetTaskWorkflowInstanceKey(int taskIntanceId)
	{
		// A task whose workflow instance key is null yields 0.
		return Context.TPaWorkflowTaskInstance.Where(x => x.AnId.Equals(taskIntanceId)).SingleOrDefault().AnWorkflowInstanceKey??0;
	}

	public TPaWorkflowTaskInstance GetLastTaskByWorkflowInstanceKey(int workflowInstanceKey)
	{
		// Orders by insert time and takes the last, which is the newest task of the workflow
		// instance.
		return Context.TPaWorkflowTaskInstance.Where(x => x.AnWorkflowInstanceKey.Equals(workflowInstanceKey)).OrderBy(o => o.AdTimeIns).LastOrDefault();
	}

	public string GetTaskOrderOrDocument(string taskDocumentKey)
	{
		// Loads the document with its move and order links so both can be checked without further
		// queries.
		var taskDoc = Context.TMnDocument.Include(x => x.LinkMnemoMove).ThenInclude(x => x.THeMove).Include(x => x.LinkMnemoOrder).ThenInclude(x => x.VHeOrder).SingleOrDefault(x => x.AcKey == taskDocumentKey);
		if (taskDoc == null)
		{
			return null;
		}

		// A move link takes precedence over an order link; in each case the last loaded link
		// supplies the key.
		if (taskDoc.LinkMnemoMove != null && taskDoc.LinkMnemoMove.Any())
		{
			return taskDoc.LinkMnemoMove.Last().THeMove.AcKey;
		}
		
		if (taskDoc.LinkMnemoOrder != null && taskDoc.LinkMnemoOrder.Any())
		{
			return taskDoc.LinkMnemoOrder.Last().VHeOrder.AcKey;	
		}

		return null;
	}
	
	public PagedResult<TaskChatLog> pPA_GetTaskChatLog(TaskChatLogRequest data)
	{
		using (var cmd = this.Context.Database.GetDbConnection().CreateCommand())
		{
			// The filter runs on the procedure rows before counting, so TotalItems covers every
			// filtered entry across all pages.
			var taskChatLogs = SpCall.WithContext(Context)
				.WithSpName("pPA_GetTaskChatLog")
				.WithParameter("@nTaskQId", data.TaskQid)
				.WithParameter("@nDocumentQid", data.DocumentQid)
				.WithParameter("@cTaskType", string.IsNullOrEmpty(data.TaskType) ? string.Empty : data.TaskType)
				.WithParameter("@cDbName", string.Empty)
				.ExecuteScript<TaskChatLog>().Filter(data).ToList();

			return new PagedResult<TaskChatLog>
			{
				TotalItems = taskChatLogs.Count(),
				Items = taskChatLogs.AsQueryable().Sort(data).Paginate(data)
			};
		}
	}

	public TaskChatLog GetTaskChatLogLastEntry(TaskChatLogLastEntryRequest req)
	{
		using (var cmd = this.Context.Database.GetDbConnection().CreateCommand())
		{
			// Keeps only entries of the requested workflow instance, newest task id first.
			var taskChatLogs = SpCall.WithContext(Context)
				.WithSpName("pPA_GetTaskChatLog")
				.WithParameter("@nTaskQId", req.WFInstanceId)
				.WithParameter("@nDocumentQid", req.DocumentQid)
				.WithParameter("@cTaskType", string.IsNullOrEmpty(req.TaskType) ? string.Empty : req.TaskType)
				.WithParameter("@cDbName", string.Empty)
				.ExecuteScript<TaskChatLog>().AsEnumerable().Where(x => x.AnWorkflowInstId == req.WFInstanceId).OrderByDescending(x => x.AnTaskQid);

			if (taskChatLogs.Any())
			{
				var found = false;
				// Walks down from the highest task id and returns the first entry after the
				// requested task. For ids 9, 7 and 4 and task 7, it returns 4. Repeated entries
				// for the requested task are skipped, and the result is null when the task is
				// absent or has the lowest id.
				foreach (var item in taskChatLogs)
				{
					if (item.AnTaskQid == req.TaskQid)
					{
						found = true;
					}
					else if (found)
					{
						return item;
					}
				}
			}

			return null;
		}
	}
}
