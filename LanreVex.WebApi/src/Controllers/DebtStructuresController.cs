/*
 * Serves debt-structure data on the api/v1/debt-structures route and renders it to PDF through a
 * remote printing client. GenerateReport loads the debt-structure document types and the set
 * accounts of type K and/or D. It queries debts for each selected side, labels each row, then
 * merges, orders, filters, sorts and pages the rows. DebtStructurePrintPAAS fills an XML form
 * template and stores it as a temporary per-user template under a fresh GUID. It then asks the
 * printing client to render that template by name, deletes it afterwards, and logs both the
 * request and the response under the same GUID.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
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
using System.Xml.Linq;

namespace LanreVex.WebApi.Controllers;

[Route("api/v1/debt-structures")]
public class DebtStructuresController : PantheonController
{
    private readonly IDebtStructureManager _debtStructureManager;
    private readonly IVHeSetAccountManager _vHeSetAccountManager;
    private readonly IDocumentTypeManager _documentTypeManager;
    private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
    private readonly IWFApiPrintingClient _wFApiPrintingClient;
    private readonly ITPaSysParamManager _tPaSysParamManager;
    private readonly ITPaLogManager _tPaLogManager;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ISessionCache _sessionCache;
    private readonly ILogger<AuthenticationController> _logger;
    private readonly AppSettings _appSettings;

    public DebtStructuresController(IDebtStructureManager debtStructureManager, IVHeSetAccountManager vHeSetAccountManager,
        IDocumentTypeManager documentTypeManager, IUnitOfWork unitOfWork, ITPaUserTemplateManager tPaUserTemplateManager,
        ITPaSysParamManager tPaSysParamManager, IWFApiPrintingClient wFApiPrintingClient, ITPaLogManager tPaLogManager,
        ISessionCache sessionCache, ILogger<AuthenticationController> logger, IOptions<AppSettings> appSettings)
    {
        _debtStructureManager = debtStructureManager;
        _vHeSetAccountManager = vHeSetAccountManager;
        _documentTypeManager = documentTypeManager;
        _wFApiPrintingClient = wFApiPrintingClient;
        _tPaUserTemplateManager = tPaUserTemplateManager;
        _tPaSysParamManager = tPaSysParamManager;
        _tPaLogManager = tPaLogManager;
        _sessionCache = sessionCache;
        _unitOfWork = unitOfWork;
        _logger = logger;
        // Only the resolved options value is kept; its LogPaas flag is passed to both print log
        // entries.
        _appSettings = appSettings.Value;
    }

    [HttpPost]
    public ActionResult<PagedResult<DebtStructureResponse>> GenerateReport([FromBody] DebtStructuresSearch debtRequest)
    {
        // Both result sets start empty, so the concatenation below works when only one side is
        // requested; with neither flag set the response has zero items.
        IEnumerable<DebtStructureResponse> debtStructures1 = Enumerable.Empty<DebtStructureResponse>();
        IEnumerable<DebtStructureResponse> debtStructures2 = Enumerable.Empty<DebtStructureResponse>();
        List<string> docTypesList = new List<string>();
        // The request's DocumentTypeIds are always replaced by the configured debt-structure
        // document types, so any types the client sends are not used.
        List<VPaSetDocTypeSec> debtStructuresDocTypes = _documentTypeManager.GetDeptStructuresDocumentTypes().ToList();
        debtStructuresDocTypes.ForEach(x => { docTypesList.Add(x.AcDocType); });
        debtRequest.DocumentTypeIds = docTypesList;
        // The raw keywords, with any % characters, are kept for the in-memory keyword filter,
        // while the request copy passed on has % removed, e.g. "ab%c" becomes "abc".
        var keyWords = debtRequest.Keywords;
        debtRequest.Keywords = debtRequest.Keywords?.Replace("%", string.Empty);

        // debtRequest.Account is overwritten for each side, so the K query sees only K accounts
        // and the D query only D accounts; when both flags are set, the request ends up holding
        // the D list.
        if (debtRequest.IncludeBuyers)
        {
            List<string> setAccountsBuyers = new List<string>();
            List<VHeSetAccount> setAccountBuyers = _vHeSetAccountManager.GetSetAccountsByType("K").ToList();
            setAccountBuyers.ForEach(x => { setAccountsBuyers.Add(x.acAcct); });
            // Account numbers travel as one comma-separated string, e.g. accounts 100 and 200
            // become "100,200"; no accounts give an empty string.
            debtRequest.Account = string.Join(",", setAccountsBuyers);

            debtStructures1 = _debtStructureManager.GetDebts(debtRequest, "K").ToList();
            // The Select is deferred: Type is set on the listed objects whenever the sequence is
            // enumerated, which first happens at Count below.
            debtStructures1 = debtStructures1.Select(x => { x.Type = "Odlivi - STR."; return x; });
        }
        if (debtRequest.IncludeSuppliers)
        {
            List<string> setAccountsSuppliers = new List<string>();
            List<VHeSetAccount> setAccountSuppliers = _vHeSetAccountManager.GetSetAccountsByType("D").ToList();
            setAccountSuppliers.ForEach(x => { setAccountsSuppliers.Add(x.acAcct); });
            debtRequest.Account = string.Join(",", setAccountsSuppliers);

            debtStructures2 = _debtStructureManager.GetDebts(debtRequest, "D").ToList();
            debtStructures2 = debtStructures2.Select(x => { x.Type = "Prilivi - PRIH."; return x; });
        }
        var debtStructuresTotal = debtStructures1.Concat(debtStructures2);
        // Rows are ordered by SubjectName first, then run through the request filters, then
        // through a keyword match over SubjectId and SubjectName that uses the unstripped
        // keywords.
        var debtStructuresFiltered = debtStructuresTotal.AsQueryable().OrderBy(o => o.SubjectName)
                                                                      .Filter(debtRequest)
                                                                      .Filter(new List<string> { nameof(DebtStructureResponse.SubjectId), nameof(DebtStructureResponse.SubjectName) }, keyWords);
        // TotalItems counts every filtered row before paging, while Items holds only the requested
        // page, so the client can work out the page count.
        PagedResult<DebtStructureResponse> result = new PagedResult<DebtStructureResponse>
        {
            TotalItems = debtStructuresFiltered.Count(),
            Items = debtStructuresFiltered.Sort(debtRequest)
                                          .Paginate(debtRequest)
        };
        return result;
    }

    [HttpPost]
    [Route("DebtStructurePrintPAAS")]
    public async Task<PrintingErrorResponse?> DebtStructurePrintPAAS(DebtStucturesPrintModel data) 
    {
        try
        {
            // Each ChangeXML call sets one property of a named control in the template, and the
            // returned document replaces the previous one.
            XDocument template = XmlHelper.GetXml("DebtStructureTemplate");
            // The report name is the report type with a prefix, e.g. ReportType "A" selects
            // "RPT_A".
            template = XmlHelper.ChangeXML(template, "fVrsta", "GetReport", "RPT_" + data.ReportType);
            template = XmlHelper.ChangeXML(template, "fSubjekt", "Text", data.Subject ?? string.Empty);
            // A missing date is written as "0"; otherwise the date is written as two-digit day,
            // two-digit month and four-digit year, separated by ". ".
            template = XmlHelper.ChangeXML(template, "fDatum", "EditValue", data.Date != null ? data.Date.Value.ToString("dd. MM. yyyy") : "0");
            var docTypes = _documentTypeManager.GetDeptStructuresDocumentTypes().Select(s => s.AcDocType).ToList();
            // Document types are joined with semicolons here, e.g. types X and Y give "X;Y",
            // unlike the commas used for accounts in GenerateReport.
            template = XmlHelper.ChangeXML(template, "fPoslDog", "GetWhereComa", docTypes != null ? string.Join(";", docTypes) : string.Empty);

            // The GUID serves as the stored template's name, the FormTemplateName sent to the
            // printer and the log key, so the template, the request and the logs can be matched.
            string guid = Guid.NewGuid().ToString();
            TPaUserTemplate createTemplateModel = new TPaUserTemplate
            {
                AcFormName = "GKPlanPrilivovOdlivov",
                AcName = guid,
                AnUserId = UserClaimsHelper.Id(User),
                AcActive = "T",
                AcPublicUse = "F",
                AcDlDefault = "F",
                AcDashBoard = "F",
                AcGraph = "F",
                AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + template.ToString()
            };
            // The template row is saved before GetPrint because the printing request refers to it
            // only by its name; the PDF font parameter is set for the same user first.
            _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
            _tPaUserTemplateManager.Create(createTemplateModel);
            _unitOfWork.Save();

            _tPaLogManager.InsertLog(guid, $"Request sent (Printing TGKPlanPrilivovOdlivov {data.ReportType})", "SeltatixRQ", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

            var response = await _wFApiPrintingClient.GetPrint(UserClaimsHelper.WFApiData(User, _sessionCache), new PrintingRequest { FormClassName = "TGKPlanPrilivovOdlivov", ReportKey = data.ReportType, ExportExt = ".pdf", FormTemplateName = guid, logGUID = guid });

            _tPaLogManager.InsertLog(guid, $"Response received (Printing TGKPlanPrilivovOdlivov {data.ReportType})", "SeltatixRS", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

            // The temporary template is deleted and the deletion saved only after the print
            // response has arrived.
            _tPaUserTemplateManager.Remove(createTemplateModel);
            _unitOfWork.Save();

            return response;
        }
        catch (Exception e)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "DebtStructuresPrint",
                Area = (int)AreaType.WEBSITE,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = e.Message,
                Request = JsonConvert.SerializeObject(data),
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User)
            });
            // Any failure, including in template building or saving, is logged and rethrown, so
            // the caller gets an error status.
            throw;
        }
    }
}
