/*
 * Serves the list of balance report types and produces balance printouts as PDF through the
 * printing client. BalancePrint fills an XML form template with the request's filters and stores
 * it as a temporary per-user template named by a fresh GUID. It commits that template and then
 * asks the printing client to render a fixed form class, using the same GUID as template name and
 * log key. A request entry and a response entry are logged around the print call. Once the call
 * returns, the template is removed and the removal is committed.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class BalancesController : ControllerBase
    {
        private readonly IFinReportManager _finReportManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly IWFApiPrintingClient _wFApiPrintingClient;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ITPaLogManager _tPaLogManager;
        private readonly IMapper _mapper;
        /// <summary>
        /// Save is called once after the template is created and once after it is removed, so each
        /// step is committed on its own.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ISessionCache _sessionCache;
        private readonly ILogger<AuthenticationController> _logger;
        /// <summary>
        /// Only LogPaas is read from these settings, and it is passed to both log inserts.
        /// </summary>
        private readonly AppSettings _appSettings;

        public BalancesController(
            IFinReportManager finReportManager,
            ITPaUserTemplateManager tPaUserTemplateManager,
            IWFApiPrintingClient wFApiPrintingClient,
            ITPaSysParamManager tPaSysParamManager,
            ITPaLogManager tPaLogManager,
            IUnitOfWork unitOfWork,
            ISessionCache sessionCache,
            IMapper mapper,
            ILogger<AuthenticationController> logger,
            IOptions<AppSettings> appSettings)
        {
            _finReportManager = finReportManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _wFApiPrintingClient = wFApiPrintingClient;
            _tPaSysParamManager = tPaSysParamManager;
            _tPaLogManager = tPaLogManager;
            _unitOfWork = unitOfWork;
            _sessionCache = sessionCache;
            _mapper = mapper;
            _logger = logger;
            // The options value is resolved once here, and the controller keeps that snapshot for
            // its lifetime.
            _appSettings = appSettings.Value;
        }

        [HttpGet]
        [Route("GetBalanceTypes")]
        public ActionResult<IEnumerable<PaFinReport>> GetBalanceTypes()
        {
            // AsNoTracking keeps this read-only query out of the change tracker. ProjectTo maps
            // into PaFinReport inside the query, so only the mapped columns are selected, and
            // ToList runs the query before the response is built.
            return _mapper.ProjectTo<PaFinReport>(_finReportManager.GetBalanceTypes().AsNoTracking()).ToList();
        }

        [HttpPost]
        [Route("BalancePrint")]
        public async Task<PrintingErrorResponse?> BalancePrint(BalancePrintRequest data)
        {
            try
            {

                // Each ChangeXML call below sets one property of one named control and returns the
                // updated document, so the result must be reassigned at every step.
                XDocument xdoc = XmlHelper.GetXml("BalanceTemplate");

                // The report control gets the key with an RPT_ prefix, while the print request
                // below passes the raw ReportType as ReportKey; for example, ReportType "A" is
                // written here as "RPT_A".
                xdoc = XmlHelper.ChangeXML(xdoc, "fVrsta", "GetReport", "RPT_" + data.ReportType);
                xdoc = XmlHelper.ChangeXML(xdoc, "fBilanca", "Text", data.BalanceType);
                // List filters arrive comma-separated and are rewritten with semicolons, so
                // "10,20" becomes "10;20". A null value becomes an empty string.
                xdoc = XmlHelper.ChangeXML(xdoc, "fPoslDog", "GetWhereComa", data.DocType != null ? data.DocType.Replace(",", ";") : string.Empty);
                xdoc = XmlHelper.ChangeXML(xdoc, "fOddelek", "Text", data.Department != null ? data.Department.Replace(",", ";") : string.Empty);
                xdoc = XmlHelper.ChangeXML(xdoc, "fStrn", "Text", data.CostCarrier != null ? data.CostCarrier.Replace(",", ";") : string.Empty);
                // Single-value filters are passed through unchanged, with null mapped to an empty
                // string.
                xdoc = XmlHelper.ChangeXML(xdoc, "fKonto1", "Text", data.Konto ?? string.Empty);
                xdoc = XmlHelper.ChangeXML(xdoc, "fSubjekt", "Text", data.Subject ?? string.Empty);
                xdoc = XmlHelper.ChangeXML(xdoc, "fValuta", "Text", data.ForCurrency ?? string.Empty);
                xdoc = XmlHelper.ChangeXML(xdoc, "fValutaObr", "Text", data.ToCurrency ?? string.Empty);
                // Dates are written as a two-digit day, a two-digit month and a four-digit year,
                // each separated by a dot and a space; a missing date is written as "0".
                xdoc = XmlHelper.ChangeXML(xdoc, "fDatumOD1", "EditValue", data.PeriodFrom != null ? data.PeriodFrom.Value.ToString("dd. MM. yyyy") : "0");
                xdoc = XmlHelper.ChangeXML(xdoc, "fDatumDO1", "EditValue", data.PeriodTo != null ? data.PeriodTo.Value.ToString("dd. MM. yyyy") : "0");
                xdoc = XmlHelper.ChangeXML(xdoc, "fDatumOD12", "EditValue", data.PeriodDate2From != null ? data.PeriodDate2From.Value.ToString("dd. MM. yyyy") : "0");
                xdoc = XmlHelper.ChangeXML(xdoc, "fDatumDO12", "EditValue", data.PeriodDate2To != null ? data.PeriodDate2To.Value.ToString("dd. MM. yyyy") : "0");

                // This one GUID is the template name, the key of both log entries and the
                // FormTemplateName of the print request.
                string guid = Guid.NewGuid().ToString();
                // The form name is a fixed prefix followed by the balance type. AcActive is T and
                // the other flags are F. XDocument.ToString omits the XML declaration, so the
                // declaration is prepended to the stored value.
                var createTemplateModel = new TPaUserTemplate()
                {
                    AcFormName = "GKBilancaIzpis" + data.BalanceType,
                    AcName = guid,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xdoc.ToString()
                };

                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
                _tPaUserTemplateManager.Create(createTemplateModel);
                // The template is committed before GetPrint, so it is already stored when the
                // print request refers to it by GUID.
                _unitOfWork.Save();

                // The request and response entries share the GUID and differ only in message text
                // and type value, so a request entry with no matching response entry marks a print
                // call that never returned.
                _tPaLogManager.InsertLog(guid, "Request sent (Printing TGKBilancaIzpis " + data.ReportType + ")", "SeltatixRQ", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

                // The caller's WF API connection data comes from the claims and the session cache;
                // the form class and the ".pdf" extension are fixed, and only ReportKey and the
                // GUID vary.
                PrintingErrorResponse? result = await _wFApiPrintingClient.GetPrint(
                    UserClaimsHelper.WFApiData(User, _sessionCache),
                    new PrintingRequest()
                    {
                        logGUID = guid,
                        FormClassName = "TGKBilancaIzpis",
                        ReportKey = data.ReportType,
                        ExportExt = ".pdf",
                        FormTemplateName = guid
                    }
                );

                _tPaLogManager.InsertLog(guid, "Response received (Printing TGKBilancaIzpis " + data.ReportType + ")", "SeltatixRS", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

                // The temporary template is removed only after a successful print; if anything
                // above throws, the catch block rethrows without removing it.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                // The second commit persists the template removal; the client's result is then
                // returned as given, and it may be null.
                _unitOfWork.Save();

                return result;
            }
            catch (Exception ex)
            {
                // Every failure, including a failed print call, is logged with the serialized
                // request and rethrown so the caller receives an error status.
                _logger.LogError(new LogModelOut()
                {
                    Action = nameof(BalancePrint),
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });

                // A bare throw keeps the original stack trace.
                throw;
            }
        }
    }
}
