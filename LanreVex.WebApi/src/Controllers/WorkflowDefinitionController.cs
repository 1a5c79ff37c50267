/*
 * Exposes workflow definitions to authorized callers: a lookup by identifier, a filtered list, a
 * paged keyword search, a per-form workflow query, and two import endpoints that go through the
 * workflow codebook client. Both import endpoints build the same XML filter from a stored
 * document, patch four fields with the request values, and store the XML as a user template under
 * a fresh GUID name. They save so the template exists when the remote call names it, call the
 * client with that template name, then remove the template and save again.
 * GetImportWorkflowDefinitions fetches candidate data. ImportWorkflowDefinitions also sends a
 * second report key and the chosen items. Failures in either import are logged as LogModelOut
 * records and turned into null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WFClient.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class WorkflowDefinitionController : ControllerBase
    {
        private readonly ITPaWorkflowDefinitionManager _tPaWorkflowDefinitionManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly IWFApiCodebookClient _codebookClient;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger; 
        private readonly IUnitOfWork _unitOfWork;
        private readonly ISessionCache _sessionCache;

        public WorkflowDefinitionController(
            ITPaWorkflowDefinitionManager tPaWorkflowDefinitionManager, 
            ITPaUserTemplateManager tPaUserTemplateManager,
            IWFApiCodebookClient codebookClient,
            IMapper mapper,
            ILogger<AuthenticationController> logger, 
            IUnitOfWork unitOfWork,
            ISessionCache sessionCache)
        {
            _tPaWorkflowDefinitionManager = tPaWorkflowDefinitionManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _codebookClient = codebookClient;
            _mapper = mapper;
            _logger = logger;
            _unitOfWork = unitOfWork;
            _sessionCache = sessionCache;
        }
       
        [HttpGet("GetByIdentifier/{identifier}")]
        public PaWorkflowDefinition GetByIdentifier(string identifier)
        {
            // A missing identifier gives null; for this non-ActionResult return type ASP.NET Core
            // sends that as 204 No Content by default.
            var item = _tPaWorkflowDefinitionManager.GetByIdentifier(identifier);
            if (item is null)
                return null;

            var model = _mapper.Map<PaWorkflowDefinition>(item);
            return model;
        }
       
        
        [HttpGet("Get/{filter?}")]
        public List<PaWorkflowDefinition> Get(string filter)
        {
            // The filter route segment is optional, so filter is null when it is omitted and is
            // passed to the manager as is.
            var items = _tPaWorkflowDefinitionManager.Get(filter);
            if (items is null)
                return null;

            var modelItems = _mapper.Map<List<PaWorkflowDefinition>>(items);

            return modelItems;
        }

        [HttpPost("GetList")]
        public PagedResult<WorkflowDefinitionListItem> GetList(PagedRequest req)
        {         
            var query = _tPaWorkflowDefinitionManager.Get();

            // A keyword matches when it is contained in either acName or acNote. With no keywords,
            // every definition takes part.
            if (!string.IsNullOrEmpty(req.Keywords))
                query = query.Where(x => x.acName.Contains(req.Keywords) || x.acNote.Contains(req.Keywords));

            // The count is taken before Paginate, so TotalItems counts all matches while Items
            // holds only the requested page.
            var totalItems = query.Count();
            var items = _mapper.ProjectTo<WorkflowDefinitionListItem>(query.Paginate(req)).ToList();

            var result = new PagedResult<WorkflowDefinitionListItem> { TotalItems = totalItems, Items = items };
            return result;

        }


        [HttpGet("GetImportWorkflowDefinitions")]
        public async Task<ActionResult<ImportWorkDefinitionResponse>> GetImportWorkflowDefinitions(
            int inputType, 
            string localization, 
            string group = null, 
            string buildNo = null)
        {
            try
            {

                // The filter XML starts from a stored document named after this action. Null
                // localization, group or build number become empty strings, and the input type
                // goes into the ItemIndex of fTypeInput.
                var xDoc = XmlHelper.GetXml("GetImportWorkflowDefinitions");
                xDoc = XmlHelper.ChangeXML(xDoc, "fTypeInput", "ItemIndex", inputType.ToString());
                xDoc = XmlHelper.ChangeXML(xDoc, "facLocalization", "Text", localization?? string.Empty);
                xDoc = XmlHelper.ChangeXML(xDoc, "facGroup", "Text", group ?? string.Empty );
                xDoc = XmlHelper.ChangeXML(xDoc, "fanBuildNo", "Text", buildNo ?? string.Empty);

                // A new GUID gives the temporary template a name that cannot collide with other
                // requests for the same form.
                var templateName = Guid.NewGuid().ToString();

                // Creiranje Template-a
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "CodeBooksWorkflowDefinitions",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xDoc.ToString(),
                };
                // The save must come before the remote call, because the request refers to the
                // template only by its name. The stored value is the patched XML with a UTF-8
                // declaration prepended.
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                // Zahtev za povlacenje 
                var request = new GetImportCodebookDataRequest
                {
                    FormClassName = "TCodeBooksWorkflowDefinitions",
                    FormTemplateName = templateName,
                    PrepareForm = true,
                    PrintEngine=false,
                    ReportKey = "bTransferFromWS",
                };
                // The session cache and user claims supply the credentials for the workflow API.
                // The template is removed and the change saved only when this call returns without
                // throwing.
                var response = await _codebookClient.GetCodeBookImport<WFApi.Contracts.GetImportWorkDefinitionResponse>(UserClaimsHelper.WFApiData(User, _sessionCache), request);
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                // A null response from the client becomes a null result. Otherwise the contract
                // response is mapped to the API's own response type.
                if (response is null)
                    return null;

                return _mapper.Map<ImportWorkDefinitionResponse>(response);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, with inputType and localization as the
                // request payload; group and buildNo are left out. The action then returns null.
                _logger.LogError(new LogModelOut
                {
                    Action = "GetImportWorkflowDefinitions",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(new { inputType, localization }),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
                return null;
            }

        }
        
        [HttpPost("ImportWorkflowDefinitions")]
        public async Task<bool> ImportWorkflowDefinitions(ImportWorkflowDefinitionsRequest data)
        {
            try
            {

                // Builds the same XML filter as GetImportWorkflowDefinitions, with the values
                // taken from the request body.
                var xDoc = XmlHelper.GetXml("GetImportWorkflowDefinitions");
                xDoc = XmlHelper.ChangeXML(xDoc, "fTypeInput", "ItemIndex", data.InputType.ToString());
                xDoc = XmlHelper.ChangeXML(xDoc, "facLocalization", "Text", data.Localization ?? string.Empty);
                xDoc = XmlHelper.ChangeXML(xDoc, "facGroup", "Text", data.Group ?? string.Empty);
                xDoc = XmlHelper.ChangeXML(xDoc, "fanBuildNo", "Text", data.BuildNo ?? string.Empty);

                var templateName = Guid.NewGuid().ToString();

                // Creiranje Template-a
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "CodeBooksWorkflowDefinitions",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xDoc.ToString(),
                };
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                // Zahtev za povlacenje 
                var request = new GetImportCodebookDataRequest
                {
                    FormClassName = "TCodeBooksWorkflowDefinitions",
                    FormTemplateName = templateName,
                    PrepareForm = true,
                    PrintEngine= false,
                    ReportKey = "bTransferFromWS",
                    ReportKey2 = "bVirtualToSQL",
                };

                // Unlike the fetch, this request adds ReportKey2. The selected items are mapped to
                // workflow import contracts and each is cast to ImportCodebook for the client. The
                // client's boolean is the action's result.
                var response = await _codebookClient.CodeBookImport(UserClaimsHelper.WFApiData(User, _sessionCache), request, _mapper.Map<List<WFApi.Contracts.ImportWorkflowDefinition>>( data.CodebookItems).ConvertAll(x => (ImportCodebook)x));
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                return response;

            }
            catch (Exception ex)
            {
                // The whole request body, including the codebook items, is serialized into the log
                // entry before false is returned.
                _logger.LogError(new LogModelOut
                {
                    Action = "ImportWorkflowDefinitions",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
                return false;
            }

        }

        [HttpPost("GetFormWorkflows")]
        public List<WorkflowIntegrateToForm> GetFormWorkflows(GetFormWorkflowsModel model)
        {
            // The model is passed straight to the manager, and its list is returned without
            // mapping.
            return _tPaWorkflowDefinitionManager.GetDocumentWorkflows(model);
        }
    }
}
