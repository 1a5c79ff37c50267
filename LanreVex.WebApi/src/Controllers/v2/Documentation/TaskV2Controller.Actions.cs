/*
 * Task endpoints for documentation: paged list, single task, chat log and running a workflow
 * action. Every endpoint first calls CanAccess, which combines a granule check with a read right.
 * RunTaskAction first confirms that each requested task is visible to the caller. It then
 * processes each task in turn: it stores metadata, optionally creates an invoice document from
 * scan data and links it to the task's last workflow document, and asks the workflow API to change
 * status. One response object is filled along the way with the new instance and next task ids.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace LanreVex.WebApi.Controllers.v2.Documentation;

[Authorize]
[Route("api/v2/documentation/task")]
[ApiController]
public class TaskV2Controller(ITaskManager taskManager
    , IMapper mapper
    , ITaskV2Service taskService
    , LanreVex.WFClient.Interfaces.IWFApiTaskClient WFApiTaskClient
    , IUnitOfWork unitOfWork
    , ILogger<TaskV2Controller> logger
    , ISessionCache sessionCache
    , ITmnDocumentManager documentManager
    , IUserAuthV2Service userAuthService)
    : ControllerBase
{
    private readonly ITaskManager _taskManager = taskManager;
    private readonly IMapper _mapper = mapper;
    private readonly ITaskV2Service _taskService = taskService;
    private readonly LanreVex.WFClient.Interfaces.IWFApiTaskClient _WFApiTaskClient = WFApiTaskClient;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly ILogger<TaskV2Controller> _logger = logger;
    private readonly ISessionCache _sessionCache = sessionCache;
    private readonly ITmnDocumentManager _documentManager = documentManager;
    private readonly IUserAuthV2Service _userAuthService = userAuthService;

    /// <summary>
    /// This form name is recorded on the document connection created in RunTaskAction.
    /// </summary>
    private readonly string DocumentConnectionFormName = "THECreateDocument";

    [Route("list")]
    [HttpPost]
    public ActionResult<PagedResult<PaTask>> List(PaTaskListRequest data)
    {
        if (!CanAccess())
        {
            return Forbid();
        }
        data.PrepareSort("AdTimeIns");
        // Tasks are filtered for the caller's id from claims, and TotalItems comes from the
        // manager's count, not from the projected page.
        var tasks = _taskManager.GetTasks(data, UserClaimsHelper.Id(User));
        var query = _mapper.ProjectTo<PaTask>(tasks.Tasks);
        return new PagedResult<PaTask>
        {
            TotalItems = tasks.TotalCount,
            Items = query.ToList()
        };
    }

    [Route("{id}")]
    [HttpGet]
    public async Task<ActionResult<PaTask>> GetTask(int id)
    {
        if (!CanAccess())
        {
            return Forbid();
        }
        var task = await _taskService.GetTask(id, User);
        // The service signals a task the caller may not see with Id 0, and that case becomes 403.
        if (task?.Id == 0)
        {
            return Forbid();
        }
        return task;
    }

    [Route("chatlog")]
    [HttpPost]
    public ActionResult<PagedResult<TaskChatLog>> GetTaskChatLog(TaskChatLogRequest model)
    {
        if (!CanAccess())
        {
            return Forbid();
        }
        // Chat log entries are requested sorted on AdTimeIns with DESC.
        model.PrepareSort("AdTimeIns", "DESC");
        var result = _taskManager.pPA_GetTaskChatLog(model);
        return result;
    }

    [Route("run-action")]
    [HttpPost]
    public async Task<ActionResult<RunTaskResponse>> RunTaskAction(TaskActionRequest data)
    {
        var taskResponse = new RunTaskResponse();
        try
        {
            if (!CanAccess())
            {
                return Forbid();
            }
            // Every id is checked before any change, so ids [5, 9] with 9 hidden return 403 and
            // task 5 stays untouched.
            foreach (var taskId in data.TaskIds)
            {
                var accessibleTask = await _taskService.GetTask(taskId, User);
                if (accessibleTask == null || accessibleTask.Id == 0)
                {
                    return Forbid();
                }
            }
            foreach (var ids in data.TaskIds)
            {
                if (data.Metadata != null && data.Metadata.Count > 0)
                {
                    // Each task is saved on its own, and only when the manager reports that its
                    // metadata changed.
                    if (_taskManager.UpdateTaskMetadata(ids, data.Metadata))
                    {
                        _unitOfWork.Save();
                    }
                }
                int? newQid = null;
                if (data.ScanData != null)
                {
                    // ScanData is the same for every id, so one invoice is created per task and
                    // AcKey is overwritten each time. An empty key returns 400, but tasks
                    // processed earlier in the loop keep their changes.
                    taskResponse.AcKey = _taskManager.CreateTaskInvoice(data.ScanData);
                    if (string.IsNullOrEmpty(taskResponse.AcKey))
                        return BadRequest();

                    var task = _taskManager.GetTask(ids);
                    newQid = null;
                    if (task != null && task.TMnLinkDocumentsWf != null && task.TMnLinkDocumentsWf.Any())
                    {
                        // The QID of the task's last linked workflow document is kept. It is used
                        // both for the new connection and, after the status change, to read the
                        // new task instance.
                        newQid = task.TMnLinkDocumentsWf.Last().AnDocumentQid;
                        _documentManager.AddDocumentConnections(new AddDocumentConnection
                        {
                            AcKey = taskResponse.AcKey,
                            FormName = DocumentConnectionFormName,
                            DocumentQid = newQid.Value
                        });
                    }
                }

                // DocumentKey is null when the request carries no scan data. Workflow credentials
                // are built from the user's claims and the session cache.
                var result = await _WFApiTaskClient.ChangeTaskStatus(
                    UserClaimsHelper.WFApiData(User, _sessionCache),
                    new LanreVex.WFApi.Contracts.ChangeTaskActionRequest
                    {
                        TaskId = ids,
                        ActionName = data.ActionName,
                        DocumentKey = taskResponse.AcKey,
                        Comment = data.Comment,
                        TaskUser = data.WorkerId,
                        Location = data.Location
                    });

                if (data.ScanData != null)
                {
                    if (result.Task != null && newQid != null)
                    {
                        var document = _documentManager.GetByQId(newQid.Value);
                        // The new instance id is taken from the last workflow link of the same
                        // document, and stays null when there is none.
                        taskResponse.NewTaskInstanceId = document.LinkDocumentsWF?.Last()?.AnTaskInstId;
                    }
                    if (result?.WorkflowInstanceKeys != null)
                    {
                        // The workflow instance key string is parsed as a single integer.
                        var task = _taskManager.GetLastTaskByWorkflowInstanceKey(Int32.Parse(result.WorkflowInstanceKeys));
                        if (task != null)
                        {
                            // NextTaskId is set only when the next task belongs to the caller, and
                            // is null otherwise.
                            taskResponse.NextTaskId =
                                UserClaimsHelper.Id(User) == task?.AnUserId ? task.AnId : null;
                        }
                    }
                }
            }
        }
        catch (TaskCanceledException ex)
        {
            // Only TaskCanceledException is logged and turned into 400. Any other exception leaves
            // the action unhandled.
            _logger.LogError(new LogModelOut
            {
                Action = "TaskV2Controller.RunTaskAction",
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Message = ex.Message,
                Request = string.Empty,
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });
            return BadRequest();
        }
        // The response carries the values from the last task processed.
        return Ok(taskResponse);
    }

    private bool CanAccess()
    {
        // A user holding some granules but none of GR_WR, GR_DT or GR_TO is refused. A user with
        // no granules at all falls through to the read check.
        if (_userAuthService.HasAnyGranule() && !_userAuthService.HasAnyGranules(["GR_WR", "GR_DT", "GR_TO"]))
        {
            return false;
        }
        return _userAuthService.CanRead("TODO");
    }
}
