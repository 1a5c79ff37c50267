/*
 * Serves the documentation task endpoints: paged task lists, single tasks, chat logs, and running
 * a workflow action on one or more tasks. Each endpoint first checks CanAccess against the user's
 * granules. RunTaskAction is the involved path. For each task it may store metadata, or create an
 * invoice from scan data and link it to the task's last workflow document. It then asks the
 * workflow API client to change the task status and fills the response with the follow-up task and
 * document instance ids.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
namespace LanreVex.WebApi.Controllers.v2.Documentation
{
    [Authorize]
    [ApiController]
    [Route("api/v2/documentation/task")]
    public class TaskV2Controller : ControllerBase
    {
        private readonly ITaskManager _taskManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITaskV2Service _taskService;
        private readonly IWFApiTaskClient _WFApiTaskClient;
        /// <summary>
        /// Form name stored on the document connection that is created when an invoice is linked to
        /// a task's workflow document.
        /// </summary>
        private readonly string DocumentConnectionFormName = "THECreateDocument";
        private readonly ILogger<TaskV2Controller> _logger;
        private readonly ISessionCache _sessionCache;
        private readonly ITmnDocumentManager _documentManager;
        private readonly IUserAuthV2Service _userAuthService;

        public TaskV2Controller(ITaskManager taskManager, IMapper mapper, ITaskV2Service taskService,
            IWFApiTaskClient WFApiTaskClient, IUnitOfWork unitOfWork, ILogger<TaskV2Controller> logger,
            ISessionCache sessionCache, ITmnDocumentManager documentManager,
            IUserAuthV2Service userAuthService)
        {
            _taskManager = taskManager;
            _mapper = mapper;
            _taskService = taskService;
            _WFApiTaskClient = WFApiTaskClient;
            _unitOfWork = unitOfWork;
            _logger = logger;
            _sessionCache = sessionCache;
            _documentManager = documentManager;
            _userAuthService = userAuthService;
        }
        [HttpPost, Route("list")]
        public ActionResult<PagedResult<PaTask>> List(PaTaskListRequest data)
        {
            if (!CanAccess())
                return Forbid();
            data.PrepareSort("AdTimeIns");
            // ProjectTo keeps the tasks as a query mapped to PaTask and ToList executes it, while
            // TotalCount comes separately from the manager's result.
            var result = _taskManager.GetTasks(data, UserClaimsHelper.Id(User));
            var tasksQuery = _mapper.ProjectTo<PaTask>(result.Tasks);
            var tasksVm = tasksQuery.ToList();

            return new PagedResult<PaTask>()
            {
                TotalItems = result.TotalCount,
                Items = tasksVm
            };
        }
        [HttpGet, Route("{id}")]
        public async Task<ActionResult<PaTask>> GetTask(int id)
        {
            if (!CanAccess())
                return Forbid();
            var task = await _taskService.GetTask(id, User);
            // A task returned with Id 0 is answered with Forbid; a null task passes this check and
            // is returned as it is.
            if (task?.Id == 0)
                return Forbid();
            return task;
        }

        [HttpPost, Route("chatlog")]
        public ActionResult<PagedResult<TaskChatLog>> GetTaskChatLog(TaskChatLogRequest model)
        {
            if (!CanAccess())
                return Forbid();
            model.PrepareSort("AdTimeIns", "DESC");
            var chatLog = _taskManager.pPA_GetTaskChatLog(model);
            return chatLog;
        }

        [HttpPost, Route("run-action")]
        public async Task<ActionResult<RunTaskResponse>> RunTaskAction(TaskActionRequest data)
        {
            // Whenever scan data is sent, the invoice result replaces this object, so with several
            // task ids the response reflects the last task processed.
            var result = new RunTaskResponse();
            if (!CanAccess())
                return Forbid();
            try
            {
                var responseFromServer = new ChangeTaskStatusResponse();
                var taskIds = data.TaskIds;
                foreach (var taskId in taskIds)
                {
                    // Set only when an invoice was linked to a workflow document; it later decides
                    // whether NewTaskInstanceId is looked up.
                    int? linkDocQId = null;
                    //add metadata
                    if (data.Metadata != null && data.Metadata.Count > 0)
                    {
                        // Save runs only when the manager reports that metadata was updated.
                        if (_taskManager.UpdateTaskMetadata(taskId, data.Metadata))
                            _unitOfWork.Save();
                    }

                    if (data.ScanData != null)
                    {
                        //create invoice
                        result = _taskManager.CreateTaskInvoice(data.ScanData);
                        // The invoice counts as created when it has a key and no error. Otherwise
                        // the invoice result with its error is returned as Ok at once, leaving any
                        // remaining task ids unprocessed.
                        if (!string.IsNullOrEmpty(result.AcKey) && string.IsNullOrEmpty(result.Error))
                        {
                            var task = _taskManager.GetTask(taskId);
                            // Add document to workflow if exists
                            if (task != null && task.TMnLinkDocumentsWf != null && task.TMnLinkDocumentsWf.Any())
                            {
                                // The task's newest workflow link supplies the document QID that
                                // the new invoice key is connected to under the form name above.
                                linkDocQId = task.TMnLinkDocumentsWf.Last().AnDocumentQid;
                                var addLinkDoc = new AddDocumentConnection
                                {
                                    AcKey = result.AcKey,
                                    FormName = DocumentConnectionFormName,
                                    DocumentQid = linkDocQId.Value
                                };
                                _documentManager.AddDocumentConnections(addLinkDoc);
                            }
                           
                            var wfApiData = UserClaimsHelper.WFApiData(User, _sessionCache);
                            // The status change carries the invoice key as DocumentKey; the branch
                            // without scan data sends the same request without it.
                            responseFromServer = await _WFApiTaskClient.ChangeTaskStatus(wfApiData,
                                new ChangeTaskActionRequest()
                                {
                                    TaskId = taskId,
                                    ActionName = data.ActionName,
                                    DocumentKey = result.AcKey,
                                    Comment = data.Comment,
                                    TaskUser = data.WorkerId,
                                    Location = data.Location,
                                    MultipleUsers = data.MultipleWorkers
                                });
                        }
                        else
                        { return Ok(result); }
                    }
                    else
                    {
                        var wfApiData = UserClaimsHelper.WFApiData(User, _sessionCache);
                        responseFromServer = await _WFApiTaskClient.ChangeTaskStatus(wfApiData, new ChangeTaskActionRequest()
                        {
                            TaskId = taskId,
                            ActionName = data.ActionName,
                            Comment = data.Comment,
                            TaskUser = data.WorkerId,
                            Location = data.Location,
                            MultipleUsers = data.MultipleWorkers
                        });
                    }

                    // Update the new document with the new task instance id
                    if (responseFromServer.Task != null && linkDocQId != null)
                    {
                        // The linked document is read again after the status change so that its
                        // last workflow link gives the new task instance id; a document without
                        // links leaves the id null.
                        var newDocument = _documentManager.GetByQId(linkDocQId.Value);
                        result.NewTaskInstanceId = newDocument.LinkDocumentsWF?.Last()?.AnTaskInstId;                        
                    }
                    // keep task Id
                    if (responseFromServer != null && responseFromServer.WorkflowInstanceKeys != null)
                    {
                        // WorkflowInstanceKeys goes through int.Parse, so a non-numeric value
                        // throws FormatException, which the TaskCanceledException handler below
                        // does not catch.
                        var nextTaskInstance = _taskManager.GetLastTaskByWorkflowInstanceKey(int.Parse(responseFromServer.WorkflowInstanceKeys));
                        if (nextTaskInstance != null)
                            result.NextTaskId = (UserClaimsHelper.Id(User) == nextTaskInstance?.AnUserId) ? nextTaskInstance.AnId : null;
                    }

                }
                return Ok(result);
            }
            catch (TaskCanceledException ex)
            {
                // Only TaskCanceledException is handled: it is logged with the caller's domain and
                // user name, and the request gets BadRequest.
                _logger.LogError(new LogModelOut()
                {
                    Action = nameof(TaskV2Controller) + "." + nameof(RunTaskAction),
                    Area = (int)AreaType.WEBSITE,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = string.Empty,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return BadRequest();
            }
        }
        private bool CanAccess()
        {
            // Access is denied when the user holds at least one granule but none of GR_WR, GR_DT
            // or GR_TO. A user with no granules, or with one of these three, falls through to the
            // CanRead check.
            var hasAnyGranule = _userAuthService.HasAnyGranule();
            var cantAccessGranules = _userAuthService.HasAnyGranules(
                                        new List<string> { 
                                            "GR_WR",
                                            "GR_DT",
                                            "GR_TO",
                                        });
            if (hasAnyGranule && !cantAccessGranules)
                return false;
            return _userAuthService.CanRead("TODO");
        }
    }
}
