/*
 * Exposes authorized HTTP endpoints under api/Task for listing, reading and acting on workflow
 * task instances. Reads come from the task manager and are mapped to PaTask through AutoMapper.
 * The single-task helper GetTask(int, ClaimsPrincipal) then adds linked-document details,
 * classification display text, and statuses, comments and variables fetched from the workflow
 * service client. Writes take two routes: metadata goes through the task manager and is committed
 * with the unit of work's Save, while status changes and redirects are sent to the workflow
 * service. RunTaskAction and the GetTask helper catch and log only TaskCanceledException, so other
 * exceptions propagate.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Server.IIS.Core;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient;
using LanreVex.WFClient.Interfaces;
using System.Security.Claims;
using static Microsoft.AspNetCore.Http.StatusCodes;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class TaskController : ControllerBase
{
    private readonly ITaskManager _taskManager;
    /// <summary>
    /// Workflow service client used for status changes, redirects and task or workflow variables;
    /// each call gets per-user data built from the current principal and _sessionCache.
    /// </summary>
    private readonly IWFApiTaskClient _WFApiTaskClient;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;
    private readonly ISessionCache _sessionCache;
    private readonly ITHrCalendarLeaderApprManager _tHrCalendarLeaderApprManager;
    private readonly IClassificationManager _classificataionManager;
    private readonly ITmnDocumentManager _documentManager;
    private readonly ISysUserManager _sysUserManager;
    private readonly ITPASetCalendarEntryTypeManager _tPASetCalendarEntryTypeManager;
    private readonly IDocTypeManager _docTypeManager;
    private readonly IPAASApiDocumentClient _pAASApiDocumentClient;
    private readonly ILogger<AuthenticationController> _logger;

    public TaskController(
        IOptions<AppSettings> appSettings,
        ITaskManager taskManager,
        IWFApiTaskClient WFApiTaskClient,
        IUnitOfWork unitOfWork,
        IMapper mapper,
        ISessionCache sessionCache,
        ITHrCalendarLeaderApprManager tHrCalendarLeaderApprManager,
        IClassificationManager classificataionManager,
        ITmnDocumentManager documentManager,
        ISysUserManager sysUserManager,
        ITPASetCalendarEntryTypeManager tPASetCalendarEntryTypeManager,
        IDocTypeManager docTypeManager,
        IPAASApiDocumentClient pAASApiDocumentClient,
        ILogger<AuthenticationController> logger
        )
    {
        _taskManager = taskManager;
        _WFApiTaskClient = WFApiTaskClient;
        _unitOfWork = unitOfWork;
        _mapper = mapper;
        _sessionCache = sessionCache;
        _tHrCalendarLeaderApprManager = tHrCalendarLeaderApprManager;
        _classificataionManager = classificataionManager;
        _documentManager = documentManager;
        _sysUserManager = sysUserManager;
        _tPASetCalendarEntryTypeManager = tPASetCalendarEntryTypeManager;
        _docTypeManager = docTypeManager;
        _pAASApiDocumentClient = pAASApiDocumentClient;
        _logger = logger;
    }

    [HttpPost]
    [Route("Get")]
    public ActionResult<PagedResult<PaTask>> Get(PaTaskListRequest data)
    {
        // Passes AdTimeIns to the request's sort preparation before the manager builds the query
        // for the current user.
        data.PrepareSort("AdTimeIns");

        var resp = _taskManager.GetTasks(data, User.Id());

        // ProjectTo maps the manager's task query to PaTask at query level, and ToList below runs
        // it; TotalItems comes from the manager's count, not from this page.
        var temp = _mapper
            .ProjectTo<PaTask>(resp.Tasks);

        return new PagedResult<PaTask>
        {
            TotalItems = resp.TotalCount,
            Items = temp.ToList()

        };
    }

    /// <summary>
    /// Helper function for getting a single task instance
    /// </summary>
    /// <param name="id">PK of the task we are interested in, from TPA_WorkflowTaskInstance table</param>
    /// <returns>A single PaTask model instance</returns>
    [HttpGet]
    [Route("GetTask/{id}")]
    public async Task<ActionResult<PaTask>> GetTask(int id)
    {
        // Delegates to the helper overload with the controller's principal, so both endpoints
        // share one enrichment path.
        var task = await GetTask(id, User);

        return task;
    }

    /// <summary>
    /// Retrieve the last unresolved task instance details for current document AcKey
    /// </summary>
    /// <param name="documentAcKey">Unique document acKey in TMN_Documents table</param>
    /// <returns>A single PaTask model instance</returns>
    [HttpGet]
    [Route("GetLastOpenTask/{documentAcKey}")]
    public async Task<ActionResult<PaTask>> GetLastOpenTask(string documentAcKey)
    {
        // Uses the last task for the document; no task yields 400, and any exception thrown while
        // building it is also turned into 400.
        var task = _taskManager.GetLastDocumentTask(documentAcKey);

        if (task == null)
        {
            return BadRequest();
        }

        try
        {
            var result = await GetTask(task.AnId);
            return result;
        }
        catch (Exception)
        {
            return BadRequest();
        }
    }

    [HttpGet]
    [Route("GetNextTask/{taskInstanceId}")]
    public async Task<ActionResult<PaTask>> GetNextTask(int taskInstanceId)
    {
        // Looks up the task that follows the given instance; when there is none, or building it
        // throws, the action returns null rather than an error status.
        var task = _taskManager.GetNextTask(taskInstanceId);

        if (task == null)
        {
            return null;
        }

        try
        {
            var result = await GetTask(task.AnId);
            return result;
        }
        catch (Exception ex)
        {
            return null;
        }
    }

    [HttpGet]
    [Route("GetDocumentWorkflow/{documentAcKey}")]
    public ActionResult<int?> GetDocumentWorkflow(string documentAcKey)
    {
        // Returns only the ID of the document's last task, or null when the document has no task.
        var task = _taskManager.GetLastDocumentTask(documentAcKey);
        return task?.AnId;
    }

    [HttpPost]
    [Route("RunTaskAction")]
    public async Task<ActionResult<String>> RunTaskAction(TaskActionRequest data)
    {
        try
        {
            // Each task ID is handled in turn: its metadata is saved first, then its status is
            // changed in the workflow service.
            foreach (var taskId in data.TaskIds)
            {
                // Save runs only when metadata was sent and the manager reports an update, so the
                // status change below sees stored metadata.
                if (data.Metadata != null && data.Metadata.Count > 0 && _taskManager.UpdateTaskMetadata(taskId, data.Metadata))
                {
                    _unitOfWork.Save();
                }

                string documentKey;
                // With scan data, a document is created from it and the method returns Ok with its
                // key after the first task ID, so later IDs in TaskIds are not processed.
                if (data.ScanData != null)
                {
                    documentKey = _taskManager.CreateTaskInvoice(data.ScanData);

                    if (string.IsNullOrEmpty(documentKey))
                    {
                        return BadRequest();
                    }
                    //sa prosledimo documentKey u link dokumenti task
                    var tpaTask = _taskManager.GetTask(taskId);

                    int? documentQid = null;
                    if (tpaTask is not null)
                    {
                        // The new document is connected to the last document linked to the task,
                        // under the form name THECreateDocument; a task with no linked documents
                        // gets no connection and documentQid stays null.
                        if (tpaTask.TMnLinkDocumentsWf != null && tpaTask.TMnLinkDocumentsWf.Any())
                        {
                            documentQid = tpaTask.TMnLinkDocumentsWf.Last().AnDocumentQid;

                            _documentManager.AddDocumentConnections(new AddDocumentConnection
                            {
                                AcKey = documentKey,
                                FormName = "THECreateDocument",
                                DocumentQid = documentQid.Value
                            });
                        }
                    }

                    // The new document key is passed with the action so the workflow service can
                    // attach it to the status change.
                    var resp = await _WFApiTaskClient.ChangeTaskStatus(User.WFApiData(_sessionCache), new ChangeTaskActionRequest
                    {
                        TaskId = taskId,
                        ActionName = data.ActionName,
                        DocumentKey = documentKey,
                        Comment = data.Comment,
                        TaskUser = data.WorkerId,
                        Location = data.Location
                    });


                    if (resp.Task != null && documentQid is not null)
                    {
                        var document = _documentManager.GetByQId(documentQid.Value);

                        var k = document.LinkDocumentsWF?.Last()?.AnTaskInstId;
                    }

                    return Ok(documentKey);
                }
                else
                {
                    // Without scan data the status change is sent without a document key, and its
                    // response is not checked.
                    var resp = await _WFApiTaskClient.ChangeTaskStatus(User.WFApiData(_sessionCache), new ChangeTaskActionRequest
                    {
                        TaskId = taskId,
                        ActionName = data.ActionName,
                        Comment = data.Comment,
                        TaskUser = data.WorkerId,
                        Location = data.Location
                    });
                }
            }
            return Ok();
        }
        catch (TaskCanceledException ex)
        {
            // Only a cancelled or timed-out workflow call reaches here; it is logged with the
            // user's domain and name and answered with 400.
            _logger.LogError(
            new LogModelOut
            {
                Action = "Task.RunTaskAction",
                Area = (int)AreaType.WebApi,
                Domain = User.Domain(),
                LogLevel = (int)LogLevel.Error,
                Message = ex.Message,
                Request = string.Empty,
                Status = 0,
                UserName = User.Username()
            });
            return BadRequest();
        }
    }

    [HttpPost]
    [Route("RedirectTask")]
    public async Task<ActionResult> RedirectTask(RedirectTaskRequest data)
    {
        var taskInstance = _taskManager.GetTask(data.TaskId);

        // A redirect needs a task that has a workflow instance key, because the workflow service
        // redirects the whole instance rather than the task ID.
        if (taskInstance == null || !taskInstance.AnWorkflowInstanceKey.HasValue)
        {
            return BadRequest();
        }

        var success = false;

        // The key is converted with Convert.ToInt32, so a value outside the int range throws
        // OverflowException.
        var resp = await _WFApiTaskClient.RedirectTask(User.WFApiData(_sessionCache), new RedirectTaskActionRequest
        {
            UserId = data.UserId,
            WorkflowInstanceKey = Convert.ToInt32(taskInstance.AnWorkflowInstanceKey)
        });

        success = resp;

        if (success)
        {
            return Ok();
        }

        return BadRequest();
    }

    [HttpPost]
    [Route("Metadata")]
    public ActionResult Metadata(PaTask metadata)
    {
        // A false result from the update means nothing is saved and the caller gets 400.
        if (_taskManager.UpdateTaskMetadata(metadata.Id, metadata.Metadata))
        {
            _unitOfWork.Save();

            return Ok();
        }

        return BadRequest();
    }

    [HttpPost]
    [Route("GetDocumentTasks")]
    public ActionResult<PagedResult<PaTask>> GetDocumentTasks(DocumentTaskListRequest data)
    {
        var query = _taskManager.GetDocumentTasks(data);

        // The count runs on the unpaged query and the items on the sorted, paginated one; for
        // example 45 matches with a page size of 20 give TotalItems 45 and at most 20 Items.
        return new PagedResult<PaTask>
        {
            TotalItems = query.Count(),
            Items = _mapper.ProjectTo<PaTask>(query.Sort(data).Paginate(data)).ToList()
        };
    }

    [HttpGet]
    [Route("get-users-lookup/{searchTerm?}")]
    public ActionResult<IEnumerable<UserLookupItems>> GetUsersForTasks(string searchTerm = "")
    {
        // The search term is optional in the route and defaults to an empty string.
        var dropdownData = _sysUserManager.GetAllUsersWithTasks(searchTerm);

        // Open tasks for all listed workers are fetched in one call, then each user's end date is
        // looked up in that in-memory list.
        var openTasks = _tHrCalendarLeaderApprManager.GetOpenTasks(dropdownData.Select(x => x.AcWorker).ToList());

        return dropdownData.Select(x => new UserLookupItems
        {
            UserId = x.AnUserId,
            Worker = x.AcWorker,
            TaskEndDate = GetTaskEndDate(x.AcWorker, openTasks)
        }).ToList();

    }

    [HttpGet]
    [Route("GetAbsenceTaskVariables/{workflowInstanceKey}")]
    public async Task<AbsenceTaskVariablesResponse> GetAbsenceTaskVariables(int workflowInstanceKey)
    {
        var wfResponse = await _WFApiTaskClient.GetTaskVariablesAsync(User.WFApiData(_sessionCache), workflowInstanceKey);


        var response = _mapper.Map<AbsenceTaskVariablesResponse>(wfResponse);

        // Keeps only entry types whose AcActive is T and whose Name equals the absence type
        // description from the workflow variables; the Where is not enumerated here.
        var calendarEntryModels = _tPASetCalendarEntryTypeManager.GetEntryTypeModels("0");

        var model = calendarEntryModels.Where(x => x.AcActive == "T" && x.Name == response.Variables.AbsenceTypeDesc);

        return new AbsenceTaskVariablesResponse
        {
            Variables = response.Variables,
            CalendarEntryType = model
        };

    }

    [HttpGet]
    [Route("CheckTaskInstance/{id}")]
    public PaTask CheckTaskInstance(int id)
    {
        // A key of 0 is treated as no workflow instance, and the action returns null.
        var wfId = _taskManager.GetTaskWorkflowInstanceKey(id);

        if (wfId is not 0)
        {
            // Returns the last task of the same workflow instance, which may differ from the
            // requested id; it assumes that task has a user, since AnUserId.Value throws when it
            // is null.
            var task = _taskManager.GetLastTaskByWorkflowInstanceKey(wfId);
            return new()
            {
                Id = task.AnId,
                WorkflowInstanceKey = wfId,
                UserId = task.AnUserId.Value
            };
        }

        return null;
    }

    [ApiExplorerSettings(IgnoreApi = true)]
    public async Task<PaTask> GetTask(int id, ClaimsPrincipal user)
    {
        try
        {
            var entity = _taskManager.GetTask(id);

            // A task without a workflow instance key returns null, because every later lookup
            // needs that key.
            if (entity == null || !entity.AnWorkflowInstanceKey.HasValue)
            {
                return null;
            }

            var task = _mapper.Map<PaTask>(entity);

            // When the mapped task has no document key, the document is taken from the workflow
            // instance; DocumentKeyView is copied even when no document is found.
            if (string.IsNullOrEmpty(task.DocumentKey))
            {
                var document = _taskManager.GetTaskDocument(entity.AnWorkflowInstanceKey.Value);

                if (document is not null)
                {
                    task.DocumentKey = document.AcKey;
                    task.DocumentQId = document.AnQid;
                    task.DocumentSubject = document.AcSubject;
                    task.DocumentDate = document.AdDate;

                    //if parent document has 'P' it is incoming document and we dispaly AcReceiver as warehouse 
                    //otherwise AcIssuer
                    task.DocumentDocTypeWarehouse = document.AcDocTypeNavigation.AcType == "P"
                        ? document.AcDocTypeNavigation.AcReceiver
                        : document.AcDocTypeNavigation.AcIssuer;
                }

                task.DocumentKeyView = task.DocumentKey;
            }

            // Metadata is read per workflow instance, not per task ID.
            task.Metadata = _mapper
                .Map<List<PaTaskMetadata>>(_taskManager
                    .GetTaskMetadata(entity.AnWorkflowInstanceKey.Value).ToList());

            if (task.Metadata is not null)
            {
                // Classification metadata stores a classification Qid as its value, and its
                // Display is replaced with the classification's AcType; a non-numeric value makes
                // Convert.ToInt32 throw, and that exception is not caught here.
                if (task.Metadata.Any(a => a.Setter == "ltMNClassification"))
                {
                    foreach (var metadata in task.Metadata)
                    {
                        if (metadata.Setter == "ltMNClassification")
                        {
                            var classification = _classificataionManager.GetByQid(Convert.ToInt32(metadata.Value));

                            if (classification is not null)
                            {
                                metadata.Display = classification.AcType;
                            }
                        }
                    }
                }
            }

            // Statuses are requested for this task instance with a semicolon delimiter; the
            // null-conditionals below leave Actions, Comment and Variables unset when the service
            // returns no response.
            var wfResp =
                    await _WFApiTaskClient.GetTaskStatusesAsync(user.WFApiData(_sessionCache),
                        new TaskStatusesRequest
                        {
                            TaskInstanceKey = id.ToString(),
                            TaskStatusesDelimiter = ";"
                        });

            task.Actions = wfResp?.TaskStatuses;
            task.Comment = wfResp?.TaskComments;
            task.Variables = _mapper.Map<List<PaTaskVariable>>(wfResp?.Variables);
            // Workflow variables come from a second service call keyed by the mapped
            // WorkflowInstanceKey.
            task.WorkflowVariables = _mapper.Map<PaWorkflowVariables>((await _WFApiTaskClient.GetWorkflowVariablesAsync(user.WFApiData(_sessionCache), task.WorkflowInstanceKey))?.Variables);

            // LinkedInvoice is resolved only from a document key; when it resolves, its document
            // type sets LinkedDocumentType and the TypeOfDocument computed by
            // TypeOfDocumentHelper.
            if (!string.IsNullOrEmpty(task.DocumentKey))
            {
                task.LinkedInvoice = _taskManager.GetTaskOrderOrDocument(task.DocumentKey!);
            }

            if (!String.IsNullOrEmpty(task.LinkedInvoice))
            {
                var linkedDocType = _docTypeManager.GetByDocumentAcKey(task.LinkedInvoice);

                task.LinkedDocumentType = _mapper.Map<DocumentType>(linkedDocType);

                task.TypeOfDocument = TypeOfDocumentHelper.GetTypeOfDocument(linkedDocType.AcSetOf, linkedDocType.AcType, linkedDocType.AcTypeOfDoc, linkedDocType.AcIsDoc, linkedDocType.AcIsInternalMovmnt);
            }

            if (task.WorkflowVariables != null && !string.IsNullOrEmpty(task.WorkflowVariables.DocumentType)) 
            { 
                // Takes AcSetOf of the first document type whose code matches the workflow's
                // DocumentType, or null when none matches.
                task.DocTypeSetOf = _docTypeManager.Get().Where(x => x.AcDocType == task.WorkflowVariables.DocumentType).Select(x => x.AcSetOf).FirstOrDefault();
            }

            return task;
        }
        catch (TaskCanceledException ex)
        {
            // The log entry takes domain and user name from the controller's User property, not
            // from the user parameter.
            _logger.LogError(
            new LogModelOut
            {
                Action = "Task.GetTask",
                Area = (int)AreaType.WebApi,
                Domain = User.Domain(),
                LogLevel = (int)LogLevel.Error,
                Message = ex.Message,
                Request = string.Empty,
                Status = 0,
                UserName = User.Username()
            });
            return null;
        }
    }

    private static DateTime? GetTaskEndDate(string acWorker, IEnumerable<THrCalendarLeaderAppr> openTasks)
    {
        // Uses the first open task for the worker; for example a worker with no open task gets
        // null, and one with two gets the end date of whichever the manager listed first.
        return openTasks.FirstOrDefault(y => y.acWorker == acWorker)?.adDateEnd;
    }

    [HttpPost]
    [Route("GetTaskChatLog")]
    public ActionResult<PagedResult<TaskChatLog>> GetTaskChatLog(TaskChatLogRequest model)
    {
        // Entries are sorted by AdTimeIns descending, so the newest chat entries come first.
        model.PrepareSort("AdTimeIns", "DESC");
        var rows = _taskManager.pPA_GetTaskChatLog(model);
        return rows;
    }

    /// <summary>
    /// Retrieves task status values and returns its variables
    /// </summary>
    /// <param name="id">Task Instance ID Primary Key same as taskIds from client</param>
    /// <returns>List of PaTaskVariables which can be assignded to PaTaskMetadta and displayed after saving task</returns>
    [HttpGet]
    [Route("GetTaskStatusVariables")]
    public async Task<List<PaTaskVariable>> GetTaskStatusVariables(int id)
    {
        // Sends the same status request as the GetTask helper but returns only the variables,
        // mapped to PaTaskVariable.
        var wfResp = await _WFApiTaskClient.GetTaskStatusesAsync(User.WFApiData(_sessionCache), new TaskStatusesRequest { TaskInstanceKey = id.ToString(), TaskStatusesDelimiter = ";" });

        return _mapper.Map<List<PaTaskVariable>>(wfResp?.Variables);
    }

    [HttpPost]
    [Route("GetTaskChatLogLastEntry")]
    public ActionResult<TaskChatLog> GetTaskChatLogLastEntry(TaskChatLogLastEntryRequest req)
    {
        // The manager's result is returned as is, through the implicit conversion to ActionResult.
        var rows = _taskManager.GetTaskChatLogLastEntry(req);
        return rows;
    }
}
