/*
 * Exposes HTTP endpoints under api/v1/account-card that hand search and lookup requests to
 * injected managers and return their results, at times converted to response models. The report
 * endpoint fills an XML form template from the request and stores it as a user template row named
 * by a fresh GUID. It saves through the unit of work, asks the printing client to render that
 * template, and logs the request and the response. It then removes the row and saves again, and
 * any exception on that path is logged and turned into a null result.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Controllers;

[Route("api/v1/account-card")]
public class AccountCardController : PantheonController
{
    private readonly IDepartmentManager _departmentManager;
    private readonly IVHeCostDrvLookManager _vHeCostDrvLookManager;
    private readonly IGLAccountCardManager _accountCardManager;
    private readonly IVHeSetAccountManager _vHeSetAccountManager;
    private readonly IDocumentTypeManager _documentTypeManager;
    private readonly ITPaSysParamManager _tPaSysParamManager;
    private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
    private readonly IWFApiPrintingClient _wFApiPrintingClient;
    private readonly ITPaLogManager _tPaLogManager;
    private readonly ISessionCache _sessionCache;
    /// <summary>
    /// The logger is typed with AuthenticationController, so entries written here are filed under
    /// that controller's log category, not this one's.
    /// </summary>
    private readonly ILogger<AuthenticationController> _logger;
    private readonly IUnitOfWork _unitOfWork;
    private readonly AppSettings _appSettings;

    public AccountCardController(
        IDepartmentManager departmentManager,
        IVHeCostDrvLookManager vHeCostDrvLookManager,
        IGLAccountCardManager accountCardManager,
        IVHeSetAccountManager vHeSetAccountManager,
        IDocumentTypeManager documentTypeManager,
        ITPaSysParamManager tPaSysParamManager,
        ITPaUserTemplateManager tPaUserTemplateManager,
        IWFApiPrintingClient wFApiPrintingClient,
        ITPaLogManager tPaLogManager,
        ISessionCache sessionCache, 
        ILogger<AuthenticationController> logger,
        IUnitOfWork unitOfWork,
        IOptions<AppSettings> appSettings)
    {
        _departmentManager = departmentManager;
        _vHeCostDrvLookManager = vHeCostDrvLookManager;
        _accountCardManager = accountCardManager;
        _vHeSetAccountManager = vHeSetAccountManager;
        _documentTypeManager = documentTypeManager;
        _tPaSysParamManager = tPaSysParamManager;
        _tPaUserTemplateManager = tPaUserTemplateManager;
        _wFApiPrintingClient = wFApiPrintingClient;
        _tPaLogManager = tPaLogManager;
        _sessionCache = sessionCache;
        _logger = logger;
        _unitOfWork = unitOfWork;
        // Settings are read once at construction; the report path passes their LogPaas value to
        // both log inserts.
        _appSettings = appSettings.Value;
    }
    
    [HttpGet]
    public ActionResult<PagedResult<AccountCard>> GetAccountCardData([FromQuery] AccountCardSearch search)
    {
        // The manager's paged result is returned as it is, and ActionResult's implicit conversion
        // turns it into a 200 response.
        var result = _accountCardManager.GetAccountCardData(search);
        return result;
    }
    
    [HttpPost("set-accounts")]
    public IEnumerable<SetAccountResponse> GetSubjectBankAccounts(SearchRequest search)
    {
        // Only the Search field of the posted body is used, and the manager's set accounts are
        // converted with the ToSetAccountResponseModels extension.
        var result = _vHeSetAccountManager.GetSetAccounts(search.Search);
        return result.ToSetAccountResponseModels();
    }
    
    [HttpGet("set-accounts-by-type")]
    public IEnumerable<SetAccountResponse> GetSubjectBankAccountsByType(string type)
    {
        // The type is passed to the manager unchanged, and the result is converted the same way as
        // the POST variant above.
        var result = _vHeSetAccountManager.GetSetAccountsByType(type);
        return result.ToSetAccountResponseModels();
    }
    
    [HttpGet("sys-params")]
    public AccountCardSysParam GetSysParams()
    {
        // If GetSysParam returns null, the null-conditional leaves DateFrom null instead of
        // throwing.
        return new AccountCardSysParam
        {
            DateFrom = _accountCardManager.GetSysParam()?.AdGldateOpen
        };
    }

    [HttpPost]
    [Route("AccountCardPAASReport")]
    public async Task<PrintingErrorResponse?> AccountCardPAASReport(AccountCardPrintModel data)
    {
        try
        {
            // Each ChangeXML result is assigned back to xmlDoc, so later edits apply on top of
            // earlier ones to the same template.
            var xmlDoc = XmlHelper.GetXml("AccountCardTemplate");
            // The report name sent to the form is the request's report type with an RPT_ prefix,
            // for example "RPT_2" for type "2".
            xmlDoc = XmlHelper.ChangeXML(xmlDoc, "fReports", "GetReport","RPT_" + data.ReportType);
            // A missing account or subject is written as an empty string rather than null.
            xmlDoc = XmlHelper.ChangeXML(xmlDoc, "edtAcctFrom", "Text", data.Acct ?? string.Empty);
            xmlDoc = XmlHelper.ChangeXML(xmlDoc, "edtSubject", "Text", data.Subject ?? string.Empty);
            // Dates are written as, for example, "05. 03. 2024". A missing date is sent as "0".
            xmlDoc = XmlHelper.ChangeXML(xmlDoc, "edtDatePostFrom", "EditValue", data.DateFrom.HasValue ? data.DateFrom.Value.ToString("dd. MM. yyyy") : "0");
            xmlDoc = XmlHelper.ChangeXML(xmlDoc, "edtDatePostTo", "EditValue", data.DateTo.HasValue ? data.DateTo.Value.ToString("dd. MM. yyyy") : "0");
            // Only the AcDocType of each department-structure document type is kept for the
            // filter.
            var depStructureDocumentTypes = _documentTypeManager.GetDeptStructuresDocumentTypes().Select(s => s.AcDocType).ToList();
            // Document types are joined with semicolons, for example "A;B;C".
            xmlDoc = XmlHelper.ChangeXML(xmlDoc, "fDocTypeSetOf", "GetWhereComa", depStructureDocumentTypes != null ? string.Join(";",depStructureDocumentTypes) : string.Empty);

            // The fresh GUID serves as both the template name and the log correlation key, so
            // parallel requests do not collide.
            var guid = Guid.NewGuid().ToString();

            // The row belongs to the caller's user id and is active but not public, default,
            // dashboard or graph; its value is the filled XML with a UTF-8 declaration put in
            // front.
            var createTemplateModel = new TPaUserTemplate
            {
                AcFormName = "GLAccountCard",
                AcName = guid,
                AnUserId = UserClaimsHelper.Id(User),
                AcActive = "T",
                AcPublicUse = "F",
                AcDlDefault = "F",
                AcDashBoard = "F",
                AcGraph = "F",
                AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xmlDoc
            };
            
            // The embedded-fonts export parameter is set for the same user id that owns the
            // template, ahead of the save and the print call.
            _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
            _tPaUserTemplateManager.Create(createTemplateModel);
            // The template must be saved before the print call, because the remote service looks
            // it up by name.
            _unitOfWork.Save();
            
            // The request entry is tagged SeltatixRQ and the response entry SeltatixRS, both
            // carrying the report type in their text and the LogPaas setting.
            _tPaLogManager.InsertLog(guid, "Request sent (Printing TGLAccountCard " + data.ReportType + ")", "SeltatixRQ", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);
            // The request and response log entries bracket this remote call under the same GUID.
            var printingResult = await _wFApiPrintingClient.GetPrint(
                auth: UserClaimsHelper.WFApiData(User, _sessionCache),
                data: new PrintingRequest
                {
                    FormClassName = "TGLAccountCard",
                    ReportKey = data.ReportType,
                    ExportExt = ".pdf",
                    FormTemplateName = guid,
                    logGUID = guid
                }
            );
            _tPaLogManager.InsertLog(guid, "Response received (Printing TGLAccountCard " + data.ReportType + ")", "SeltatixRS", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);
            
            // If the print call throws, this cleanup is skipped and the template row remains.
            _tPaUserTemplateManager.Remove(createTemplateModel);
            // This second Save persists the removal. The print result goes back to the caller
            // whether or not it reports an error, since only thrown exceptions reach the catch.
            _unitOfWork.Save();
            
            return printingResult;
        }
        catch (Exception ex)
        {
            // The entry records the action name, the caller's domain and username, the exception
            // message and the request body serialized to JSON with Newtonsoft.
            _logger.LogError(new LogModelOut
            {
                Action = "AccountCardPAASReport",
                Area = (int)LogAreaType.API,
                LogLevel = (int)LogLevel.Error,
                Domain = UserClaimsHelper.Domain(User),
                Message = ex.Message,
                Request = JsonConvert.SerializeObject(data),
                Status = 0, 
                UserName = UserClaimsHelper.Username(User)
            });
            // Every failure is logged and reported to the caller only as a null result.
            return null;
        }
    }
    
    [HttpGet("deps/lookups")]
    public IEnumerable<LookupItemResponse> GetDepartments(string search)
    {
        // The search text goes to the department manager unchanged, and its lookup items are
        // returned without conversion.
        var result = _departmentManager.GetLookups(search);
        return result;
    }
    
    [HttpGet("costdrv/lookups")]
    public IEnumerable<LookupItemResponse> GetCostDrvs(string search)
    {
        // This works like the department lookup, but draws its items from the cost driver lookup
        // manager.
        var result = _vHeCostDrvLookManager.GetLookups(search);
        return result;
    }
    
}
