/*
 * Serves workflow definitions over HTTP: fetch by identifier, paged keyword search, lookup,
 * workflows for a form, and import through a codebook client. Every action first calls CanAccess
 * and refuses the request when it returns false. Both import actions fill a stored filter XML with
 * request values and save it as a temporary user template under a new GUID name. They then call
 * the codebook client with that name as the form template name and delete the template afterwards.
 * Import errors are logged and returned as null or false rather than thrown.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.v2.Controllers
{
    [SeltatixAuthorize()]
    [ApiController]
    [Route("api/v2/workflow-definition")]
    public class WorkflowDefinitionV2Controller : ControllerBase
    {
        private readonly ITPaWorkflowDefinitionManager _tPaWorkflowDefinitionManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly IWFApiCodebookClient _codebookClient;
        private readonly IMapper _mapper;
        private readonly ILogger<WorkflowDefinitionV2Controller> _logger;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Used only to build the per-user data passed to the codebook client.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        private readonly IUserAuthV2Service _userAuthService;

        public WorkflowDefinitionV2Controller(
            ITPaWorkflowDefinitionManager tPaWorkflowDefinitionManager,
            ITPaUserTemplateManager tPaUserTemplateManager,
            IWFApiCodebookClient codebookClient,
            IMapper mapper,
            ILogger<WorkflowDefinitionV2Controller> logger,
            IUnitOfWork unitOfWork,
            ISessionCache sessionCache,
            IUserAuthV2Service userAuthService)
        {
            _tPaWorkflowDefinitionManager = tPaWorkflowDefinitionManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _codebookClient = codebookClient;
            _mapper = mapper;
            _logger = logger;
            _unitOfWork = unitOfWork;
            _sessionCache = sessionCache;
            _userAuthService = userAuthService;
        }

        /// <summary>
        /// When no definition matches, null is returned rather than a not-found result.
        /// </summary>
        [HttpGet("{identifier}")]
        public ActionResult<PaWorkflowDefinition> GetByIdentifier(string identifier)
        {
            if (!CanAccess())
            {
                return Forbid();
            }
            var result = _tPaWorkflowDefinitionManager.GetByIdentifier(identifier);

            if (result != null)
            {
                return _mapper.Map<PaWorkflowDefinition>(result);
            }

            return null;
        }

        [HttpPost("list")]
        public ActionResult<PagedResult<WorkflowDefinitionListItem>> GetList(PagedRequest req)
        {
            if (!CanAccess())
            {
                return Forbid();
            }
            // The query is not run yet; the filter, count and paging below all build on it.
            var query = _tPaWorkflowDefinitionManager.Get();

            // An empty or null keyword skips filtering. Otherwise a definition matches if its name
            // or its note contains the text.
            if (!string.IsNullOrEmpty(req.Keywords))
            {
                query = query.Where(x => x.acName.Contains(req.Keywords) || x.acNote.Contains(req.Keywords));
            }

            // TotalItems counts every filtered match before paging, while Items holds only the
            // requested page. ProjectTo does the mapping inside the query instead of after loading
            // entities.
            var result = new PagedResult<WorkflowDefinitionListItem>
            {
                TotalItems = query.Count(),
                Items = _mapper
                    .ProjectTo<WorkflowDefinitionListItem>(query.Paginate(req))
                    .ToList()
            };

            return result;
        }


        [HttpGet("import-workflow-definitions")]
        public async Task<ActionResult<ImportWorkDefinitionResponse>> GetImportWorkflowDefinitions(int inputType, string localization,
            string group = null,
            string buildNo = null)
        {

            if (!CanAccess())
            {
                return Forbid();
            }

            try
            {
                // The stored XML is filled field by field. The input type goes into fTypeInput's
                // ItemIndex and the other values into Text, with null turned into an empty string.
                var xml = XmlHelper.GetXml("GetImportWorkflowDefinitions");
                xml = XmlHelper.ChangeXML(xml, "fTypeInput", "ItemIndex", inputType.ToString());
                xml = XmlHelper.ChangeXML(xml, "facLocalization", "Text", localization ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "facGroup", "Text", group ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fanBuildNo", "Text", buildNo ?? string.Empty);

                // A fresh GUID gives this call's template a name no other call uses.
                var templateName = Guid.NewGuid().ToString();

                // The template belongs to the calling user. AcActive is "T", the four other flags
                // are "F", and the XML is stored after a UTF-8 declaration.
                var createTemplateModel = new WebApiDomain.Models.TPaUserTemplate
                {
                    AcFormName = "CodeBooksWorkflowDefinitions",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml.ToString()
                };
                _tPaUserTemplateManager.Create(createTemplateModel);
                // Commits the template so that its row exists when the client is called with its
                // name.
                _unitOfWork.Save();

                var docsRes = await _codebookClient.GetCodeBookImport<WFApi.Contracts.GetImportWorkDefinitionResponse>(
                    UserClaimsHelper.WFApiData(User, _sessionCache),
                    new WFApi.Contracts.GetImportCodebookDataRequest
                    {
                        FormClassName = "TCodeBooksWorkflowDefinitions",
                        FormTemplateName = templateName,
                        PrepareForm = true,
                        PrintEngine = false,
                        ReportKey = "bTransferFromWS",
                    });

                // Removal runs only after the client call returns. If the call throws, control
                // jumps to the catch block and the template stays saved.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                if (docsRes == null)
                {
                    return null;
                }

                return _mapper.Map<ImportWorkDefinitionResponse>(docsRes);
            }
            catch (Exception e)
            {
                // Only inputType and localization are logged as the request. The exception is not
                // rethrown, and the action returns null.
                _logger.LogError(new LogModelOut
                {
                    Action = "GetImportWorkflowDefinitions",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(new { inputType, localization }),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
                return null;
            }

        }


        /// <summary>
        /// Builds the same template as the GET import from the request body, sets ReportKey2 as
        /// well, and sends the mapped codebook items. It returns the client's boolean result.
        /// </summary>
        [HttpPost("import-workflow-definitions")]
        public async Task<ActionResult<bool>> ImportWorkflowDefinitions(ImportWorkflowDefinitionsRequest data)
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            try
            {
                var xml = XmlHelper.GetXml("GetImportWorkflowDefinitions");
                xml = XmlHelper.ChangeXML(xml, "fTypeInput", "ItemIndex", data.InputType.ToString());
                xml = XmlHelper.ChangeXML(xml, "facLocalization", "Text", data.Localization ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "facGroup", "Text", data.Group ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fanBuildNo", "Text", data.BuildNo ?? string.Empty);

                var templateName = Guid.NewGuid().ToString();

                var createTemplateModel = new WebApiDomain.Models.TPaUserTemplate
                {
                    AcFormName = "CodeBooksWorkflowDefinitions",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml.ToString()
                };
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                // ConvertAll with x => x re-types each mapped item as ImportCodebook, which the
                // client takes. List<T> is not covariant, so the mapped list can't be passed as it
                // is.
                var res = await _codebookClient.CodeBookImport(
                        UserClaimsHelper.WFApiData(User, _sessionCache),
                        new WFApi.Contracts.GetImportCodebookDataRequest {
                            FormClassName = "TCodeBooksWorkflowDefinitions",
                            FormTemplateName = templateName,
                            PrepareForm = true,
                            PrintEngine = false,
                            ReportKey = "bTransferFromWS",
                            ReportKey2 = "bVirtualToSQL"
                        },
                        _mapper
                            .Map<List<WFApi.Contracts.ImportWorkflowDefinition>>(data.CodebookItems)
                            .ConvertAll<WFApi.Contracts.ImportCodebook>(x => x));

                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                return res;
            }
            catch (Exception e)
            {
                // The whole request, items included, is serialized into the log. The exception is
                // not rethrown, and the action returns false.
                _logger.LogError(new LogModelOut
                {
                    Action = "ImportWorkflowDefinitions",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
                return false;
            }
        }

        /// <summary>
        /// The manager's list is returned unchanged, with no mapping or null check.
        /// </summary>
        [HttpPost("form-workflows")]
        public ActionResult<List<WorkflowIntegrateToForm>> GetFormWorkflows(GetFormWorkflowsModel model)
        {
            if (!CanAccess())
            {
                return Forbid();
            }
            return _tPaWorkflowDefinitionManager.GetDocumentWorkflows(model);
        }

        /// <summary>
        /// The filter route segment is optional, so it may be null. A plain List return type cannot
        /// carry Forbid(), so a denied call sets 403 on the response and returns null.
        /// </summary>
        [HttpGet("workflow-definition-lookup/{filter?}")]
        public List<PaWorkflowDefinition> Lookup(string filter)
        {
            if (!CanAccess())
            {
                Response.StatusCode = StatusCodes.Status403Forbidden;
                return null;
            }
            var result = _tPaWorkflowDefinitionManager.Get(filter);

            if (result != null)
            {
                return _mapper.Map<List<PaWorkflowDefinition>>(result);
            }

            return null;
        }

        /// <summary>
        /// Access needs both conditions: the user has no granule at all and has read permission on
        /// "SIFPROG".
        /// </summary>
        private bool CanAccess()
        {
            return !_userAuthService.HasAnyGranule() && _userAuthService.CanRead("SIFPROG");
        }
    }
}
