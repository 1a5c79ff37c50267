/*
 * Loads workflow tasks and the documents linked to them, using Entity Framework queries on one
 * shared context and raw stored procedure calls over that context's own connection. GetTasks runs
 * a temp-table script, then a gathering procedure on the same connection, and maps the rows into
 * TPaTask objects. It then filters, sorts and pages them in memory, and attaches document
 * navigations to each item on the page. The document-centred methods walk from a document key to
 * its link rows, then to task ids, then to workflow instance keys, and finally to every task that
 * shares those keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Every query and command goes through the one injected PantheonDbContext, so the raw commands
    /// share its connection and whatever open state it is in.
    /// </summary>
    public class TaskManager : ITaskManager
    {
        private readonly PantheonDbContext _context;

        public TaskManager(PantheonDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The whole procedure result is read first, because keyword filtering, field filtering,
        /// sorting and paging all run in memory over every returned row.
        /// </summary>
        public PagedResult<TPaTask> GetTasks(PaTaskListRequest data, int userId)
        {
            var taskList = new List<TPaTask>();
            // This is the connection the context itself uses, so it is left to the context to
            // dispose.
            DbConnection con = _context.Database.GetDbConnection();
            {
                // The script is fetched by the connection extension using these two names and runs
                // on the same connection that executes the procedure next.
                var script = con.GetScript("ppa_temp_tables_create_text", "lPA_CalnedarTasks");

                con.ExecuteSqlQueryScript(script);

                using (var command = con.CreateCommand())
                {
                    command.CommandText = "pPA_WorkflowGatherTasks";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add(new SqlParameter("@p_dDateFrom", data.DateFrom!=null ? data.DateFrom.Value : (object) DBNull.Value));
                    command.Parameters.Add(new SqlParameter("@p_dDateTo", data.DateTo!=null ? data.DateTo.Value : (object) DBNull.Value));
                    // The unfinished-only option is sent as the flag "F"; when the option is off,
                    // DBNull is passed instead.
                    command.Parameters.Add(new SqlParameter("@p_cIsFinishedTask", data.DisplayOnlyUnfinishedTasks ? "F" : (object) DBNull.Value));
                    command.Parameters.Add(new SqlParameter("@p_cSubject", DBNull.Value));
                    // When DisplayOnlyUserTasks is false, DBNull is sent instead of userId; the
                    // delimiter ';' goes into @p_cDeli as a char.
                    command.Parameters.Add(new SqlParameter("@p_cUsers", data.DisplayOnlyUserTasks ? userId : (object) DBNull.Value));
                    command.Parameters.Add(new SqlParameter("@p_cDeli", ';'));
                    command.Parameters.Add(new SqlParameter("@p_nAmountFrom", DBNull.Value));
                    command.Parameters.Add(new SqlParameter("@p_nAmountTo", DBNull.Value));

                    // The connection is opened only if it is not already open, and this method
                    // never closes it.
                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    var reader = command.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // acTaskInstCompleted is derived: an AnTaskComplete of 1 gives "T",
                            // and 0 or less gives "F". GetValue(...).ToString() turns DBNull into
                            // an empty string, whereas GetString, GetInt32 and GetDateTime throw
                            // on DBNull.
                            taskList.Add(new TPaTask
                            {
                                acKey = reader.GetValue(reader.GetOrdinal("acKey")).ToString(),
                                acKeyView = reader.GetValue(reader.GetOrdinal("acKeyView")).ToString(),
                                acWorkInstCompleted = reader.GetString(reader.GetOrdinal("acFinished")),
                                acTaskInstCompleted = reader.GetInt32(reader.GetOrdinal("AnTaskComplete")) > 0 ? "T" : "F",
                                anForPay = reader.GetValue(reader.GetOrdinal("anForPay")).ToString(),
                                adTaskInstTimeIns = reader.GetDateTime(reader.GetOrdinal("adTimeIns")),
                                acTaskInstName = reader.GetString(reader.GetOrdinal("acTaskTitle")),
                                acTaskInstContact = reader.GetString(reader.GetOrdinal("acTaskContent")),
                                anTaskInstId = reader.GetInt32(reader.GetOrdinal("anQId")),
                                acTaskOwner = reader.GetString(reader.GetOrdinal("acOwnedBy")),
                                anTaskInstUserId = reader.GetInt32(reader.GetOrdinal("anOwnedBy"))
                            });
                        }
                    }

                    // Closing the reader frees the connection for the context queries made later
                    // in the loop.
                    reader.Close();
                    // The search value is computed from the raw keywords, before they are
                    // lowercased and stripped of '-' and '%'.
                    var searchValue = SearchFilterHelper.GetSearchValue(data.Keywords);
                    data.Keywords = !string.IsNullOrEmpty(data.Keywords) ? data.Keywords.ToLower() : data.Keywords;
                    data.Keywords = data.Keywords?.Replace("-", string.Empty).Replace("%", string.Empty);

                    // The name filter is skipped when the keywords are empty or the search value
                    // contains '%'. Otherwise, keywords "Inv-01" become "inv01" and match a name
                    // "INV01 draft" after lowercasing.
                    var queryableList = string.IsNullOrEmpty(data.Keywords) || searchValue.Contains("%")
                        ? taskList.AsQueryable()
                        : taskList.Where(x => x.acTaskInstName.ToLower().Contains(data.Keywords)).AsQueryable();
                    // The request's own Filter runs first, then the field-list filter applies
                    // searchValue to the name and both key columns.
                    var filteredList = queryableList.Filter(data).Filter(new List<string> { "acTaskInstName", "acKey", "acKeyView" }, searchValue);
                    var taskListResult = filteredList
                        .Sort(data).Paginate(data);
                    // Navigations are loaded only for the items on the page, with two queries per
                    // item that match acKey against THeMove and TMnDocument.
                    foreach (var item in taskListResult)
                    {
                        item.AcKeyNavigation = _context.THeMove.Include(i => i.AcDocTypeNavigation).FirstOrDefault(x => x.AcKey == item.acKey);
                        item.TMnDocumentsNavigation = _context.TMnDocument.Include(i => i.AcDocTypeNavigation).FirstOrDefault(x => x.AcKey == item.acKey);
                    }

                    // TotalItems counts the rows left after keyword and field filtering, before
                    // paging.
                    return new PagedResult<TPaTask> { TotalItems = filteredList.Count(), Items = taskListResult };
                }
            }
        }

        /// <summary>
        /// Eager-loads the log view and the document links together with their documents. Returns
        /// null when no task has this id; SingleOrDefault throws if more than one does.
        /// </summary>
        public TPaWorkflowTaskInstance GetTask(int id)
        {
            return _context.TPaWorkflowTaskInstance.Include(i => i.VPaWorkflowTaskLog).Include(t => t.TMnLinkDocumentsWf).ThenInclude(t => t.AnDocument).SingleOrDefault(x => x.AnId == id);
        }

        /// <summary>
        /// Both queries stay deferred. The first collects the metadata of every document linked to
        /// any task in the instance. The second keeps the visible ("T") view rows whose AnQid
        /// appears in that set. The Includes do not shape the result because the query is projected
        /// with SelectMany.
        /// </summary>
        public IQueryable<VMnDocumentMetaData> GetTaskMetadata(int anWorkflowInstanceKey)
        {
            var metadata = _context.TPaWorkflowTaskInstance.Where(x => x.AnWorkflowInstanceKey == anWorkflowInstanceKey).Include(i => i.TMnLinkDocumentsWf).ThenInclude(t => t.AnDocument).ThenInclude(t => t.DocumentMetaData)
                                   .SelectMany(s => s.TMnLinkDocumentsWf.Select(sel => sel.AnDocument).SelectMany(se => se.DocumentMetaData));
            return _context.VMnDocumentMetaData.Where(x => x.AcVisible == "T" && metadata.Any(a => a.AnQid.Equals(x.AnQid)));
        }

        public string GetTaskDocumentKey(int anWorkflowInstanceKey)
        {
            // No ordering is applied, so the task used is whichever row the database returns
            // first. The result is the key of its first linked document, or null when there is no
            // task or no link.
            var lastRelatedTask = _context.TPaWorkflowTaskInstance.Where(x => x.AnWorkflowInstanceKey == anWorkflowInstanceKey).Include(i => i.TMnLinkDocumentsWf).ThenInclude(t => t.AnDocument)
                .FirstOrDefault();

            return lastRelatedTask == null || lastRelatedTask.TMnLinkDocumentsWf == null || !lastRelatedTask.TMnLinkDocumentsWf.Any() ? (string)null : lastRelatedTask.TMnLinkDocumentsWf.FirstOrDefault().AnDocument.AcKey;
        }
        
        /// <summary>
        /// Returns null for an unknown document key but an empty page when no tasks are linked, so
        /// a caller can tell the two cases apart.
        /// </summary>
        public PagedResult<TPaWorkflowTaskInstance> GetDocumentTasks(DocumentTaskListRequest data)
        {
            var document = _context.TMnDocument.SingleOrDefault(s => s.AcKey == data.DocumentId);
            if (document == null)
            {
                return null;
            }

            var mailItemIds = _context.TMnLinkDocumentsWf.Where(x => x.AnDocumentQid == document.AnQid).Select(s => s.AnTaskInstId);

            // mailItemIds is a query and is never null here. Any() runs it once, and the Contains
            // below runs it again as a subquery.
            if (mailItemIds == null || !mailItemIds.Any())
            {
                return new PagedResult<TPaWorkflowTaskInstance>();
            }

            var mainTasksWorkflowInstanceKeys = _context.TPaWorkflowTaskInstance.Where(x => mailItemIds.Contains(x.AnId)).Select(s => s.AnWorkflowInstanceKey);

            if (mainTasksWorkflowInstanceKeys == null || !mainTasksWorkflowInstanceKeys.Any())
            {
                return new PagedResult<TPaWorkflowTaskInstance>();
            }

            // This query stays IQueryable, so the count and the sorted, paged items are each
            // evaluated against it separately.
            var relatedTasks = _context.TPaWorkflowTaskInstance.Where(x => mainTasksWorkflowInstanceKeys.Contains(x.AnWorkflowInstanceKey)).Include(i => i.TMnLinkDocumentsWf).ThenInclude(th => th.AnDocument).Include(i => i.User);
            return new PagedResult<TPaWorkflowTaskInstance>
            {
                TotalItems = relatedTasks.Count(),
                Items = relatedTasks.Sort(data).Paginate(data)
            };
        }

        /// <summary>
        /// Follows the same chain as GetDocumentTasks, then keeps the tasks whose AcCompleted is
        /// not "T" and returns the one with the latest AdCreatedOn. It returns null if any step
        /// comes up empty.
        /// </summary>
        public TPaWorkflowTaskInstance GetLastDocumentTask(string documentAcKey)
        {
            var document = _context.TMnDocument.SingleOrDefault(s => s.AcKey == documentAcKey);
            if (document == null)
            {
                return null;
            }

            var mailItemIds = _context.TMnLinkDocumentsWf.Where(x => x.AnDocumentQid == document.AnQid).Select(s => s.AnTaskInstId);

            if (mailItemIds == null || !mailItemIds.Any())
            {
                return null;
            }

            var mainTasksWorkflowInstanceKeys = _context.TPaWorkflowTaskInstance.Where(x => mailItemIds.Contains(x.AnId)).Select(s => s.AnWorkflowInstanceKey);

            if (mainTasksWorkflowInstanceKeys == null || !mainTasksWorkflowInstanceKeys.Any())
            {
                return null;
            }

            return _context.TPaWorkflowTaskInstance.Where(x => mainTasksWorkflowInstanceKeys.Contains(x.AnWorkflowInstanceKey) && x.AcCompleted != "T").Include(i => i.TMnLinkDocumentsWf).ThenInclude(th => th.AnDocument)
                .Include(i => i.User).OrderBy(o => o.AdCreatedOn).LastOrDefault();
        }

        /// <summary>
        /// Returns false without changing anything when the task is missing or has no workflow
        /// instance key. Values are otherwise assigned in order, so with metadata [A valid, B
        /// mandatory but empty], A is assigned before the call returns false.
        /// </summary>
        public bool UpdateTaskMetadata(PaTask task)
        {
            var taskInstance = _context.TPaWorkflowTaskInstance.SingleOrDefault(x => x.AnId == task.Id);
            if (taskInstance == null)
            {
                return false;
            }

            var metadataList = taskInstance.AnWorkflowInstanceKey.HasValue ? GetTaskMetadata(taskInstance.AnWorkflowInstanceKey.Value).ToList() : null;
            if (metadataList == null)
            {
                return false;
            }
            foreach (var metadata in task.Metadata)
            {
                var metaQ = metadataList.FirstOrDefault(x => x.AnQid == metadata.MetadataId);
                // A metadata id that is not among the visible rows for the instance fails the
                // whole call, as does an empty value for a mandatory ("T") entry.
                if(metaQ == null || (metaQ.AcMandatory == "T" && string.IsNullOrEmpty(metadata.Value)))
                {
                    return false;
                }
                
                // The value is set only on the materialized object; nothing in this method calls
                // SaveChanges.
                metaQ.AcValue = metadata.Value;
            }

            return true;
        }
        
        /// <summary>
        /// Runs pHE_WFCreateDocument and returns the new key, or an empty string when the procedure
        /// reports an error. The status output is read but does not affect the result.
        /// </summary>
        public string CreateTaskInvoice(ScanTaskAction taskAction)
        {
            using (var command = _context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_WFCreateDocument";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@p_cDepartment", taskAction.DepartmentId));
                command.Parameters.Add(new SqlParameter("@p_cDocType", taskAction.DocType));
                command.Parameters.Add(new SqlParameter("@p_dDate", taskAction.ScanDate));
                command.Parameters.Add(new SqlParameter("@p_cSubject", taskAction.SubjectId));
                // A null warehouse is sent as an empty string rather than as DBNull.
                command.Parameters.Add(new SqlParameter("@p_cWarehouse", taskAction.WarehouseId ?? string.Empty));
                // The key output is limited to 13 characters; status and error are read back, and
                // a reported error gives an empty key.
                command.Parameters.Add(new SqlParameter("@p_cKey", SqlDbType.NVarChar, 13) { Direction = ParameterDirection.Output });
                command.Parameters.Add(new SqlParameter("@p_cStatus", SqlDbType.NVarChar, -1) { Direction = ParameterDirection.Output });
                command.Parameters.Add(new SqlParameter("@p_cError", SqlDbType.NVarChar, -1) { Direction = ParameterDirection.Output });

                // Each output parameter starts as an empty string before the call.
                command.Parameters["@p_cKey"].Value = "";
                command.Parameters["@p_cStatus"].Value = "";
                command.Parameters["@p_cError"].Value = "";

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();

                // An output returned as DBNull turns into an empty string through ToString, so a
                // null error value also counts as success.
                var acKeyValue = command.Parameters["@p_cKey"].Value.ToString();
                var statusValue = command.Parameters["@p_cStatus"].Value.ToString();
                var errorValue = command.Parameters["@p_cError"].Value.ToString();

                return string.IsNullOrEmpty(errorValue) ? acKeyValue : string.Empty;
            }
        }

        /// <summary>
        /// An unknown id makes SingleOrDefault return null, and the member access then throws; a
        /// task without an instance key gives 0.
        /// </summary>
        public int GetTaskWorkflowInstanceKey(int taskIntanceId)
        {
            return _context.TPaWorkflowTaskInstance.Where(x => x.AnId.Equals(taskIntanceId)).SingleOrDefault().AnWorkflowInstanceKey.GetValueOrDefault();
        }

        public TPaWorkflowTaskInstance GetLastTaskByWorkflowInstanceKey(int workflowInstanceKey)
        {
            // Returns the last of the tasks with this instance key, or null when none match; no
            // OrderBy is applied here.
            return _context.TPaWorkflowTaskInstance.Where(x => x.AnWorkflowInstanceKey.Equals(workflowInstanceKey)).LastOrDefault();
        }        

        public PagedResult<TaskChatLog> pPA_GetTaskChatLog(TaskChatLogRequest data)
        {
            using (var command = _context.Database.GetDbConnection().CreateCommand())
            {
                // The procedure gets the task and document ids plus empty strings for the type and
                // database name. The request filter is applied and the rows are materialized, so
                // counting and paging happen in memory.
                var list = SpCall.WithContext(_context)
                    .WithSpName("pPA_GetTaskChatLog")
                    .WithParameter("@nTaskQId", data.TaskQid)
                    .WithParameter("@nDocumentQid", data.DocumentQid)
                    .WithParameter("@cTaskType", string.Empty)
                    .WithParameter("@cDbName", string.Empty)
                    .ExecuteScript<TaskChatLog>().Filter(data).ToList();

                // TotalItems is the filtered row count before paging.
                return new PagedResult<TaskChatLog>
                {
                    TotalItems = list.Count(),
                    Items = list.AsQueryable().Sort(data).Paginate(data)
                };
            }
        }
    }
}
