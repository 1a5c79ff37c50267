/*
 * Builds one detailed task view for a task id and a calling user. It merges local task, document,
 * classification and doc type records with task statuses and workflow variables fetched from the
 * workflow client on that user's behalf. GetTask first loads the task instance and checks for an
 * auth record. It then maps the instance and fills in the document fields, metadata display text,
 * actions, comments, variables, the linked document type and the warehouse. All collaborators are
 * injected in the constructor and are shared only as read-only fields. A TaskCanceledException
 * raised during the lookup is logged and yields null.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Converters;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Models.Pagination;
using LanreVex.WebApi.Parsers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WFClient.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WFApi.Contracts;
using Task = System.Threading.Tasks.Task;
using LanreVex.WebApiDomain.LegacyModels;
using LanreVex.WebApiDomain.LegacyModels.Views;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApiDomain.StorageModels.Params;
using System.Security.Claims;
using LanreVex.WebApiDomain.Models.PartnerPortal;
using Microsoft.Extensions.Logging;


namespace LanreVex.WebApi.Services.Implementations.v2
{
    public class TaskV2Service : ITaskV2Service
    {
        private readonly ITaskManager _taskManager;
        private readonly IMapper _mapper;
        private readonly IClassificationManager _classificataionManager;

        private readonly IWFApiTaskClient _WFApiTaskClient;
        private readonly ISessionCache _sessionCache;
        private readonly IDocTypeManager _docTypeManager;
        private readonly ILogger<TaskV2Service> _logger;

        public TaskV2Service(ITaskManager taskManager, IMapper mapper,
            IClassificationManager classificataionManager, IWFApiTaskClient WFApiTaskClient,
            ISessionCache sessionCache, IDocTypeManager docTypeManager, ILogger<TaskV2Service> logger)
        {
            this._taskManager = taskManager;
            this._mapper = mapper;
            this._classificataionManager = classificataionManager;
            this._WFApiTaskClient = WFApiTaskClient;
            this._sessionCache = sessionCache;
            this._docTypeManager = docTypeManager;
            this._logger = logger;
        }

        /// <summary>
        /// There are three possible outcomes. The result is null when the instance or its workflow
        /// instance key is missing, a blank PaTask when no auth record matches, and otherwise a
        /// populated PaTask.
        /// </summary>
        public async Task<PaTask> GetTask(int id, ClaimsPrincipal user)
        {
            try
            {

                TPaWorkflowTaskInstance? taskInstance = _taskManager.GetTask(id);

                if (taskInstance?.AnWorkflowInstanceKey is null)
                {
                    return null;
                }

                // The auth lookup is keyed by both the id and the instance's creation date. A miss
                // returns an empty object rather than null, so callers can tell it apart from a
                // missing task.
                TPaTask? taskAuth = _taskManager.GetTaskAuth(id, taskInstance.AdCreatedOn);
                if (taskAuth is null)
                {
                    return new PaTask();
                }

                PaTask result = _mapper.Map<PaTask>(taskInstance);

                // The document is fetched through the workflow instance key only when mapping left
                // DocumentKey empty. DocumentKeyView is copied even when no document was found, so
                // it can stay empty.
                if (String.IsNullOrEmpty(result.DocumentKey))
                {
                    var document = _taskManager.GetTaskDocument(taskInstance.AnWorkflowInstanceKey.Value);
                    if (document is not null)
                    {
                        result.DocumentKey = document.AcKey;
                        result.DocumentQId = document.AnQid;
                        result.DocumentSubject = document.AcSubject;
                        result.DocumentDate = document.AdDate;
                        // The warehouse is the doc type's receiver when its type is "P" and its
                        // issuer for any other type.
                        result.DocumentDocTypeWarehouse = document.AcDocTypeNavigation.AcType == "P" ? document.AcDocTypeNavigation.AcReceiver : document.AcDocTypeNavigation.AcIssuer;
                    }
                    result.DocumentKeyView = result.DocumentKey;
                }

                result.Metadata = _mapper.Map<List<PaTaskMetadata>>(_taskManager.GetTaskMetadata(taskInstance.AnWorkflowInstanceKey.Value).ToList());
                if (result.Metadata != null)
                {
                    // join in classification
                    if (result.Metadata.Any(a => a.Setter == "ltMNClassification"))
                    {
                        foreach (var meta in result.Metadata)
                        {
                            if (meta.Setter == "ltMNClassification")
                            {
                                // The metadata value is read as a classification Qid. A
                                // non-numeric value makes Convert.ToInt32 throw a FormatException,
                                // which the TaskCanceledException handler below does not catch.
                                TMnSetClassification? setClassification = _classificataionManager.GetByQid(Convert.ToInt32(meta.Value));
                                if (setClassification is not null)
                                {
                                    meta.Display = setClassification.AcDescription;
                                }
                            }
                        }
                    }
                }



                // Statuses are requested with ";" as the delimiter. If the response is null, the
                // null-conditional reads below leave Actions and Comment null.
                TaskStatusesResponse? taskStatusesRepsonse = await _WFApiTaskClient.GetTaskStatusesAsync(user.WFApiData(_sessionCache), new LanreVex.WFApi.Contracts.TaskStatusesRequest
                {
                    TaskInstanceKey = id.ToString(),
                    TaskStatusesDelimiter = ";"
                });

                result.Actions = taskStatusesRepsonse?.TaskStatuses;
                result.Comment = taskStatusesRepsonse?.TaskComments;
                result.Variables = _mapper.Map<List<PaTaskVariable>>(taskStatusesRepsonse?.Variables);

                // This uses WorkflowInstanceKey from the mapped result, so it relies on the
                // mapping done above.
                var wfVaribalesResponse = await _WFApiTaskClient.GetWorkflowVariablesAsync(user.WFApiData(_sessionCache), result.WorkflowInstanceKey);
                result.WorkflowVariables = _mapper.Map<PaWorkflowVariables>(wfVaribalesResponse?.Variables);

                if (!string.IsNullOrEmpty(result.DocumentKey))
                {
                    // The linked key is resolved from the document key only when one is known.
                    // Without it, the linked type block below is skipped.
                    result.LinkedInvoice = _taskManager.GetTaskOrderOrDocument(result.DocumentKey);
                }

                if (!string.IsNullOrEmpty(result.LinkedInvoice))
                {
                    var doc = _docTypeManager.GetByDocumentAcKey(result.LinkedInvoice);
                    result.LinkedDocumentType = _mapper.Map<DocumentType>(doc);
                    // TypeOfDocument is derived from the linked doc type's set, type and the
                    // document and internal-movement flags.
                    result.TypeOfDocument = TypeOfDocumentHelper.GetTypeOfDocument(doc.AcSetOf, doc.AcType, doc.AcTypeOfDoc, doc.AcIsDoc, doc.AcIsInternalMovmnt);
                }

                //join in Document Type SetOf
                if (result.WorkflowVariables is not null && !String.IsNullOrEmpty(result.WorkflowVariables.DocumentType))
                {
                    // This takes the set of the first doc type whose code equals the workflow's
                    // DocumentType variable, or null when none matches.
                    result.DocTypeSetOf = _docTypeManager.Get().Where(x => x.AcDocType == result.WorkflowVariables.DocumentType)
                        .Select(x => x.AcSetOf).FirstOrDefault();
                }

                var epDocType = result.Variables?.FirstOrDefault(x => x.Name == "epDocType")?.Value;
                if (!string.IsNullOrEmpty(epDocType))
                {
                    // The code is right-padded with '0' to four characters for the lookup, so "31"
                    // becomes "3100" and longer codes pass unchanged. DocType keeps the unpadded
                    // value.
                    var docType = _docTypeManager.GetById(epDocType.PadRight(4, '0'));
                    if (docType != null)
                    {
                        result.DocType = epDocType;
                        result.Warehouse = docType.AcReceiver;
                    }
                }
                return result;
            }
            catch (TaskCanceledException exc)
            {
                // This logs the action name, domain and user with the exception message, then
                // returns null, the same result as a missing task.
                _logger.LogError(new LogModelOut()
                {
                    Action = $"{nameof(TaskV2Service)}.{nameof(GetTask)}",
                    Area = 1,
                    Domain = user.Domain(),
                    LogLevel = 4,
                    Message = exc.Message,
                    Request = String.Empty,
                    Status = 0,
                    UserName = user.Username(),
                });


                return null;
            }
        }
    }
}
