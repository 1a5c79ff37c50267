/*
 * Builds the PaTask view for a task id. It loads the task row, requires an authorization row, maps
 * the task, and fills in missing document fields from the workflow instance. It then resolves
 * classification display texts and adds statuses, comments and variables from the workflow API.
 * Linked-document and document-type details are filled in last. A missing task, a task without a
 * workflow instance key, or a cancellation returns null, while a missing authorization row returns
 * an empty PaTask.
 */
using AutoMapper;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System.Security.Claims;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Microsoft.Extensions.Logging;

namespace LanreVex.WebApi.Services.Implementations.v2;
public class TaskV2Service : ITaskV2Service
{
    private readonly ITaskManager _taskManager;
    private readonly IMapper _mapper;
    private readonly IClassificationManager _classificataionManager;
    private readonly IWFApiTaskClient _WFApiTaskClient;
    private readonly ISessionCache _sessionCache;
    private readonly IDocTypeManager _docTypeManager;
    private readonly ILogger<TaskV2Service> _logger;

    public TaskV2Service(ITaskManager taskManager, IMapper mapper, IClassificationManager classificataionManager, 
        IWFApiTaskClient WFApiTaskClient, ISessionCache sessionCache, IDocTypeManager docTypeManager, ILogger<TaskV2Service> logger)
    {
        _taskManager = taskManager;
        _mapper = mapper;
        _classificataionManager = classificataionManager;
        _WFApiTaskClient = WFApiTaskClient;
        _sessionCache = sessionCache;
        _docTypeManager = docTypeManager;
        _logger = logger;
    }

    public async Task<PaTask> GetTask(int id, ClaimsPrincipal user)
    {
        try
        {
            var taskModel = _taskManager.GetTask(id);

            // The null-conditional covers both a missing task and a task without a workflow
            // instance key, which is why the later calls can safely use .Value on that key.
            if (taskModel?.AnWorkflowInstanceKey is null)
                return null;

            var authorizationModel = _taskManager.GetTaskAuth(id, taskModel.AdCreatedOn);

            // An empty PaTask, not null, lets the caller tell "task exists but has no
            // authorization row" apart from "no such task".
            if (authorizationModel is null)
                return new PaTask();

            var task = _mapper.Map<PaTask>(taskModel);
            // The document is looked up through the workflow instance only when mapping left
            // DocumentKey empty. DocumentKeyView is copied even when no document is found, so it
            // then holds that empty key.
            if (String.IsNullOrEmpty(task.DocumentKey))
            {
                var documentModel = _taskManager.GetTaskDocument(taskModel.AnWorkflowInstanceKey.Value);
                if(documentModel != null)
                {
                    task.DocumentKey = documentModel.AcKey;
                    task.DocumentQId = documentModel.AnQid;
                    task.DocumentSubject = documentModel.AcSubject;
                    task.DocumentDate = documentModel.AdDate;
                    // Type "P" takes the receiver as the warehouse, and every other type takes the
                    // issuer.
                    task.DocumentDocTypeWarehouse = documentModel.AcDocTypeNavigation.AcType == "P" ? documentModel.AcDocTypeNavigation.AcReceiver : documentModel.AcDocTypeNavigation.AcIssuer;
                }
                task.DocumentKeyView = task.DocumentKey;
            }

            task.Metadata = _mapper.Map<List<PaTaskMetadata>>(_taskManager.GetTaskMetadata(taskModel.AnWorkflowInstanceKey.Value).ToList());

            if (task.Metadata != null)
            {
                // Metadata set by ltMNClassification holds a classification Qid as its value, e.g.
                // "42" becomes 42, and that classification's description replaces Display. A
                // non-numeric value makes Convert.ToInt32 throw, and only TaskCanceledException is
                // caught below.
                if (task.Metadata.Any(a => a.Setter == "ltMNClassification"))
                {
                    foreach (var metadata in task.Metadata)
                    {
                        if (metadata.Setter == "ltMNClassification")
                        {
                            var classification = _classificataionManager.GetByQid(Convert.ToInt32(metadata.Value));
                            if (classification != null)
                            {
                                metadata.Display = classification.AcDescription;
                            }
                        }
                    }
                }
            }

            // Statuses are requested with ";" as the delimiter. If the response is null, Actions
            // and Comment stay null and Variables is mapped from null.
            var res = await _WFApiTaskClient.GetTaskStatusesAsync(UserClaimsHelper.WFApiData(user, _sessionCache),
                new TaskStatusesRequest
                {
                    TaskInstanceKey = id.ToString(),
                    TaskStatusesDelimiter = ";"
                });
            task.Actions = res?.TaskStatuses;
            task.Comment = res?.TaskComments;
            task.Variables = _mapper.Map<List<PaTaskVariable>>(res?.Variables);

            // Uses the WorkflowInstanceKey produced by the mapping above, not the task model's
            // key.
            task.WorkflowVariables = _mapper.Map<PaWorkflowVariables>((await _WFApiTaskClient.GetWorkflowVariablesAsync(UserClaimsHelper.WFApiData(user, _sessionCache), task.WorkflowInstanceKey))?.Variables);

            if (!String.IsNullOrEmpty(task.DocumentKey))
            {
                // LinkedInvoice holds the key of the order or document linked to this task's
                // document.
                task.LinkedInvoice = _taskManager.GetTaskOrderOrDocument(task.DocumentKey);
            }

            if (!string.IsNullOrEmpty(task.LinkedInvoice))
            {
                var docType = _docTypeManager.GetByDocumentAcKey(task.LinkedInvoice);
                task.LinkedDocumentType = _mapper.Map<DocumentType>(docType);

                // The document-type flags are combined by TypeOfDocumentHelper into a single
                // TypeOfDocument value.
                task.TypeOfDocument = TypeOfDocumentHelper.GetTypeOfDocument(docType.AcSetOf, docType.AcType,
                    docType.AcTypeOfDoc, docType.AcIsDoc, docType.AcIsInternalMovmnt);
            }

            if (task.WorkflowVariables != null && !string.IsNullOrEmpty(task.WorkflowVariables.DocumentType))
            {
                // Takes the set of the first document type whose code matches the workflow
                // variable. If none matches, DocTypeSetOf gets the default value.
                task.DocTypeSetOf = _docTypeManager.Get().Where(x => x.AcDocType == task.WorkflowVariables.DocumentType).Select(x => x.AcSetOf).FirstOrDefault();
            }

            if (task.Variables != null)
            {
                var epDocTypeCode = task.Variables.FirstOrDefault(x => x.Name == "epDocType")?.Value;

                if (!String.IsNullOrEmpty(epDocTypeCode))
                {
                    // The code is padded with '0' to four characters for the lookup, e.g. "12"
                    // becomes "1200". DocType keeps the unpadded code, and codes longer than four
                    // characters are passed unchanged.
                    var docTypeModel = _docTypeManager.GetById(epDocTypeCode.PadRight(4,'0'));

                    if (docTypeModel != null)
                    {
                        task.DocType = epDocTypeCode;
                        task.Warehouse = docTypeModel.AcReceiver;
                    }
                }
            }
            return task;
        }
        catch (TaskCanceledException e)
        {
            // A cancelled call is logged with the user's domain and username and then ends in
            // null, the same result as a missing task. Other exceptions are not caught here.
            _logger.LogError(new LogModelOut
                {
                    Action = "TaskV2Service.GetTask",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(user),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = String.Empty,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(user)
                });
            return null;
        }
    }
}
