/*
 * Serves workflow definitions for the v2 API: lookup by identifier, a keyword-filtered paged list,
 * a lookup list, the workflows attached to a form, and a GET and a POST that import from the
 * workflow service. Every action first calls CanAccess and refuses when it fails. Both import
 * actions follow one sequence: fill an XML form template with the import settings, store it as a
 * temporary user template under a fresh GUID name, call the codebook client naming that template,
 * then remove it and save again. Import failures are logged and become null or false.
 */
using AutoMapper;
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
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.v2.Controllers;

[SeltatixAuthorize]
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
    /// Used only to build the workflow-service connection data from the user's claims for the
    /// codebook client calls.
    /// </summary>
    private readonly ISessionCache _sessionCache;
    /// <summary>
    /// Backs CanAccess; every action depends on it.
    /// </summary>
    private readonly IUserAuthV2Service _userAuthService;

    public WorkflowDefinitionV2Controller(ITPaWorkflowDefinitionManager tPaWorkflowDefinitionManager, ITPaUserTemplateManager tPaUserTemplateManager, IWFApiCodebookClient codebookClient, IMapper mapper, ILogger<WorkflowDefinitionV2Controller> logger, IUnitOfWork unitOfWork, ISessionCache sessionCache, IUserAuthV2Service userAuthService)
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
    /// Dohvat PaWorkflowDefinition-a po identifikatoru
    /// </summary>
    [HttpGet(), Route("{identifier}")]
    public ActionResult<PaWorkflowDefinition> GetByIdentifier(string identifier)
    {
        if (!CanAccess())
        {
            return Forbid();
        }

        TPaWorkflowDefinition workflowDefinition = _tPaWorkflowDefinitionManager.GetByIdentifier(identifier);
        if (workflowDefinition != null)
        {
            return _mapper.Map<PaWorkflowDefinition>(workflowDefinition);
        }
        // A missing definition yields a null value, which ASP.NET Core's default output formatters
        // send as 204 No Content rather than 404.
        return null;
    }

    /// <summary>
    /// Dohvat liste PaWorkflowDefinition-a
    /// </summary>
    [HttpPost(), Route("list")]
    public ActionResult<PagedResult<WorkflowDefinitionListItem>> GetList(PagedRequest req)
    {
        if (!CanAccess())
        {
            return Forbid();
        }

        IQueryable<TPaWorkflowDefinition> workflowDefinitions = _tPaWorkflowDefinitionManager.Get();

        // Null or empty Keywords leaves the query unfiltered; otherwise a row matches when either
        // its name or its note contains the text.
        if (!string.IsNullOrEmpty(req.Keywords))
        {
            workflowDefinitions = workflowDefinitions
                .Where(x => x.acName.Contains(req.Keywords) || x.acNote.Contains(req.Keywords));
        }

        // TotalItems is counted after filtering but before Paginate, so it is the full match
        // count: for example, 45 matches requested with a page of 20 give TotalItems 45 and one
        // page of Items. ProjectTo makes the mapping part of the query instead of mapping loaded
        // entities.
        return new PagedResult<WorkflowDefinitionListItem>()
        {
            TotalItems = workflowDefinitions.Count(),
            Items = _mapper.ProjectTo<WorkflowDefinitionListItem>(workflowDefinitions.Paginate(req)).ToList()
        };
    }

    /// <summary>
    /// Import Workflow Definitions
    /// </summary>
    [HttpGet, Route("import-workflow-definitions")]
    public async Task<ActionResult<ImportWorkDefinitionResponse?>> GetImportWorkflowDefinitions(int inputType, string localization, string? group = null, string? buildNo = null)
    {
        if (!CanAccess())
        {
            return Forbid();
        }

        try
        {
            // Loads the named XML form template and writes the input type, localization, group and
            // build number into its controls; null strings are written as empty text.
            var xml = XmlHelper.GetXml("GetImportWorkflowDefinitions");
            xml = XmlHelper.ChangeXML(xml, "fTypeInput", "ItemIndex", inputType.ToString());
            xml = XmlHelper.ChangeXML(xml, "facLocalization", "Text", localization ?? string.Empty);
            xml = XmlHelper.ChangeXML(xml, "facGroup", "Text", group ?? string.Empty);
            xml = XmlHelper.ChangeXML(xml, "fanBuildNo", "Text", buildNo ?? string.Empty);

            // A fresh GUID name keeps concurrent imports from picking up each other's temporary
            // template.
            var acName = Guid.NewGuid().ToString();

            // The stored value is the filled XML prefixed with a UTF-8 declaration; the template
            // belongs to the caller, with AcActive set to T and the other four flags to F.
            var createTemplateModel = new TPaUserTemplate
            {
                AcFormName = "CodeBooksWorkflowDefinitions",
                AcName = acName,
                AnUserId = UserClaimsHelper.Id(User),
                AcActive = "T",
                AcPublicUse = "F",
                AcDlDefault = "F",
                AcDashBoard = "F",
                AcGraph = "F",
                AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml.ToString()
            };

            // The template is saved before the remote call because the request refers to it only
            // by its name.
            _tPaUserTemplateManager.Create(createTemplateModel);
            _unitOfWork.Save();

            GetImportWorkDefinitionResponse? response = await _codebookClient.GetCodeBookImport<GetImportWorkDefinitionResponse>(UserClaimsHelper.WFApiData(User, _sessionCache), new GetImportCodebookDataRequest
            {
                FormClassName = "TCodeBooksWorkflowDefinitions",
                FormTemplateName = acName,
                PrepareForm = true,
                PrintEngine = false,
                ReportKey = "bTransferFromWS"
            });

            // Once the call returns, the temporary template is deleted and the deletion saved.
            _tPaUserTemplateManager.Remove(createTemplateModel);
            _unitOfWork.Save();

            if (response is null)
            {
                return null;
            }
            return _mapper.Map<ImportWorkDefinitionResponse>(response);
        }
        catch (Exception e)
        {
            // The logged request holds only inputType and localization; group and build number are
            // not included.
            _logger.LogError(new LogModelOut
            {
                Action = "GetImportWorkflowDefinitions",
                Area = (int)AreaApi.Api,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = e.Message,
                Request = JsonConvert.SerializeObject(new { inputType, localization }),
                Status = (int)UserLogStatus.Error,
                UserName = UserClaimsHelper.Username(User)
            });
            // Failures come back as a null value, the same as a null service response, so callers
            // cannot tell the two apart.
            return null;
        }
    }


    /// <summary>
    /// Import Workflow Definitions
    /// </summary>
    [HttpPost, Route("import-workflow-definitions")]
    public async Task<ActionResult<bool>> ImportWorkflowDefinitions(ImportWorkflowDefinitionsRequest data)
    {
        if (!CanAccess())
        {
            return Forbid();
        }

        try
        {
            // Same template preparation as the GET import, but the settings come from the request
            // body.
            var xml = XmlHelper.GetXml("GetImportWorkflowDefinitions");
            xml = XmlHelper.ChangeXML(xml, "fTypeInput", "ItemIndex", data.InputType.ToString());
            xml = XmlHelper.ChangeXML(xml, "facLocalization", "Text", data.Localization ?? string.Empty);
            xml = XmlHelper.ChangeXML(xml, "facGroup", "Text", data.Group ?? string.Empty);
            xml = XmlHelper.ChangeXML(xml, "fanBuildNo", "Text", data.BuildNo ?? string.Empty);

            var acName = Guid.NewGuid().ToString();

            var createTemplateModel = new TPaUserTemplate
            {
                AcFormName = "CodeBooksWorkflowDefinitions",
                AcName = acName,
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

            // Unlike the GET call, this request adds ReportKey2 and sends the items: each
            // CodebookItems entry is mapped to ImportWorkflowDefinition and then cast to the
            // ImportCodebook type the client takes.
            bool response = await _codebookClient.CodeBookImport(UserClaimsHelper.WFApiData(User, _sessionCache), new GetImportCodebookDataRequest
            {
                FormClassName = "TCodeBooksWorkflowDefinitions",
                FormTemplateName = acName,
                PrepareForm = true,
                PrintEngine = false,
                ReportKey = "bTransferFromWS",
                ReportKey2 = "bVirtualToSQL"
            }, _mapper.Map<List<ImportWorkflowDefinition>>(data.CodebookItems).ConvertAll(x => (ImportCodebook)x));

            _tPaUserTemplateManager.Remove(createTemplateModel);
            _unitOfWork.Save();

            return response;
        }
        catch (Exception e)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "ImportWorkflowDefinitions",
                Area = (int)AreaApi.Api,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = e.Message,
                Request = JsonConvert.SerializeObject(data),
                Status = (int)UserLogStatus.Error,
                UserName = UserClaimsHelper.Username(User)
            });
            // Any exception yields false, which the caller cannot tell apart from the service
            // reporting an unsuccessful import.
            return false;
        }
    }

    /// <summary>
    /// Get Workflow ikona i informacija o zadnjem obradniku u slučaju kad je status radnog zadatka posljednji po vremenu izmjene statusa
    /// </summary>
    /// <param name="model">GetFormWorkflowsModel</param>
    /// <return>List - WorkflowIntegrateToForm</return>
    [HttpPost, Route("form-workflows")]
    public ActionResult<List<WorkflowIntegrateToForm>> GetFormWorkflows(GetFormWorkflowsModel model)
    {
        if (!CanAccess())
        {
            return Forbid();
        }

        // The access check is the only logic here; the manager builds the list.
        return _tPaWorkflowDefinitionManager.GetDocumentWorkflows(model);
    }

    /// <summary>
    /// Dohvat Lookup-a za PaWorkflowDefinition
    /// </summary>
    [HttpGet(), Route("workflow-definition-lookup/{filter?}")]
    public List<PaWorkflowDefinition>? Lookup(string filter)
    {
        if (!CanAccess())
        {
            // This action returns a plain list rather than an ActionResult, so the 403 is set on
            // the response directly and the body is null.
            Response.StatusCode = StatusCodes.Status403Forbidden;
            return null;
        }
        // filter is an optional route segment and is null when omitted; how it narrows the result
        // is up to the manager.
        IQueryable<TPaWorkflowDefinition> workflowDefinitions = _tPaWorkflowDefinitionManager.Get(filter);

        if (workflowDefinitions != null)
        {
            return _mapper.Map<List<PaWorkflowDefinition>>(workflowDefinitions);
        }

        return null;
    }

    /// <summary>
    /// Both conditions must hold: the auth service must report no granule for the user, and the
    /// user must have read rights on SIFPROG.
    /// </summary>
    private bool CanAccess()
    {
        return _userAuthService.HasAnyGranule() is false && _userAuthService.CanRead("SIFPROG");
    }

}
