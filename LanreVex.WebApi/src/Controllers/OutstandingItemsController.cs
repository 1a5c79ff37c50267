/*
 * Exposes open and due outstanding items on the api/v1/outstanding-items route and renders them to
 * PDF through a remote printing client. The two GET actions pass the query-bound search straight
 * to the manager and return its paged result. OutstandingItemPrintPAAS fills an XML form template
 * and saves it as a temporary per-user template named by a new GUID. It calls the printing client
 * with that name, logs the request and response under the GUID, and removes the template
 * afterwards. Unlike the debt-structure print, a failure here is logged and answered with null
 * rather than rethrown.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using LanreVex.WebApiDomain;
using Newtonsoft.Json;
using System.Xml.Linq;

namespace LanreVex.WebApi.Controllers;

[Route("api/v1/outstanding-items")]
public class OutstandingItemsController : PantheonController
{
    private readonly IVHeGLOutstandingItemManager _outstandingItemsManager;
    private readonly IDocumentTypeManager _documentTypeManager;
    private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
    private readonly IWFApiPrintingClient _wFApiPrintingClient;
    private readonly ITPaSysParamManager _tPaSysParamManager;
    private readonly ITPaLogManager _tPaLogManager;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ISessionCache _sessionCache;
    private readonly ILogger<AuthenticationController> _logger;
    private readonly AppSettings _appSettings;

    public OutstandingItemsController(
        IVHeGLOutstandingItemManager outstandingItemsManager,
        IDocumentTypeManager documentTypeManager,
        IUnitOfWork unitOfWork,
        ITPaUserTemplateManager tPaUserTemplateManager,
        ITPaSysParamManager tPaSysParamManager,
        IWFApiPrintingClient wFApiPrintingClient,
        ITPaLogManager tPaLogManager,
        ISessionCache sessionCache,
        ILogger<AuthenticationController> logger,
        IOptions<AppSettings> appSettings)
    {
        _outstandingItemsManager = outstandingItemsManager;
        _documentTypeManager = documentTypeManager;
        _wFApiPrintingClient = wFApiPrintingClient;
        _tPaUserTemplateManager = tPaUserTemplateManager;
        _tPaSysParamManager = tPaSysParamManager;
        _tPaLogManager = tPaLogManager;
        _sessionCache = sessionCache;
        _unitOfWork = unitOfWork;
        _logger = logger;
        _appSettings = appSettings.Value;
    }

    [HttpGet("open")]
    public ActionResult<PagedResult<OutstandingItem>> GetOpenOutstandingItems([FromQuery] OustandingItemsSearch search)
    {
        // The manager returns the PagedResult already built; the controller adds no filtering,
        // sorting or paging of its own.
        var result = _outstandingItemsManager.GetOpenOutstandingItems(search);
        return result;
    }


    [HttpGet("due")]
    public ActionResult<PagedResult<OutstandingItem>> GetDueOutstandingItems([FromQuery] OustandingItemsSearch search)
    {
        // Same contract as the open-items action, but the due-items query is used.
        var result = _outstandingItemsManager.GetDueOutstandingItems(search);
        return result;
    }


    [HttpPost]
    [Route("OutstandingItemPrintPAAS")]
    public async Task<PrintingErrorResponse?> OutstandingItemPrintPAAS(OutstandingItemsPrintModel data)
    {
        try
        {
            XDocument template = XmlHelper.GetXml("OutstandingItemTemplate");
            // The report name is the report type with a prefix, e.g. ReportType "B" selects
            // "RPT_B".
            template = XmlHelper.ChangeXML(template, "fReports", "GetReport", "RPT_" + data.ReportType);
            template = XmlHelper.ChangeXML(template, "edtSubject", "Text", data.Subject ?? string.Empty);
            // The one request date, or "0" when absent, is written to the date field and to both
            // expiry fields, so all three always hold the same value.
            template = XmlHelper.ChangeXML(template, "edtDate", "EditValue", data.Date != null ? data.Date.Value.ToString("dd. MM. yyyy") : "0");
            template = XmlHelper.ChangeXML(template, "edtDateExpiredTo", "EditValue", data.Date != null ? data.Date.Value.ToString("dd. MM. yyyy") : "0");
            template = XmlHelper.ChangeXML(template, "edtDateExpiredOp", "EditValue", data.Date != null ? data.Date.Value.ToString("dd. MM. yyyy") : "0");


            // The GUID names the stored template, is sent as FormTemplateName and keys both log
            // entries.
            string guid = Guid.NewGuid().ToString();
            TPaUserTemplate createTemplateModel = new TPaUserTemplate
            {
                AcFormName = "GLOutstandingItems",
                AcName = guid,
                AnUserId = UserClaimsHelper.Id(User),
                AcActive = "T",
                AcPublicUse = "F",
                AcDlDefault = "F",
                AcDashBoard = "F",
                AcGraph = "F",
                AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + template.ToString()
            };
            // The template must be saved before GetPrint, since the printing request refers to it
            // only by name.
            _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
            _tPaUserTemplateManager.Create(createTemplateModel);
            _unitOfWork.Save();

            _tPaLogManager.InsertLog(guid, $"Request sent (Printing TGLOutstandingItems {data.ReportType})", "SeltatixRQ", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

            var response = await _wFApiPrintingClient.GetPrint(UserClaimsHelper.WFApiData(User, _sessionCache), new PrintingRequest { FormClassName = "TGLOutstandingItems", ReportKey = data.ReportType, ExportExt = ".pdf", FormTemplateName = guid, logGUID = guid });

            _tPaLogManager.InsertLog(guid, $"Response received (Printing TGLOutstandingItems {data.ReportType})", "SeltatixRS", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

            // The temporary template is removed and the removal saved only once the print response
            // is back.
            _tPaUserTemplateManager.Remove(createTemplateModel);
            _unitOfWork.Save();

            return response;
        }
        catch (Exception e)
        {
            // The entry is tagged with the API area, and the whole print model is serialized as
            // the request text.
            _logger.LogError(new LogModelOut
            {
                Action = "OutstandingItemPrintPAAS",
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = e.Message,
                Request = JsonConvert.SerializeObject(data),
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User)
            });
            // Any exception ends here, and the caller receives null with no error status; with
            // ASP.NET Core's default formatters a null result is sent as 204 No Content.
            return null;
        }
    }
}
