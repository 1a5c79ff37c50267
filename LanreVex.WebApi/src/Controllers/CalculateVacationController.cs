/*
 * Serves the vacation-calculation screens under api/v1/calculate-vacation for signed-in users. It
 * lists stored vacation rows by filter, builds the filter dropdowns and a per-worker detail view,
 * and runs either a manual or an automatic calculation over a worker selection built by
 * GetWorkersForCalculation. It also produces PDF reports by storing a temporary XML form template,
 * asking the printing client to render it, and then deleting the template. All writes go through
 * the injected managers and become durable only when _unitOfWork.Save runs, so the code calls Save
 * before any step that needs earlier changes committed.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using SELTATIX.Contracts.Enums;
using LanreVex.SelsaVia;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.XmlModels;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.WorkHours.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action requires an authenticated user; UserClaimsHelper reads the caller's id, name
    /// and domain from that identity for settings lookups, audit fields and logging.
    /// </summary>
    [Authorize]
    [Route("api/v1/calculate-vacation")]
    public class CalculateVacationController : PantheonController
    {
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly IDepartmentManager _departmentManager;
        private readonly IThrJobManager _thrJobManager;
        private readonly IThrParamManager _thrParamManager;
        private readonly ITPaUserPrsnSettingManager _tPaUserPrsnSettingManager;
        private readonly ITHrSetVacationFormulaMManager _tHrSetVacationFormulaMManager;
        private readonly IVHrPrsnVacationManager _vHrPrsnVacationManager;
        private readonly ITHrPrsnVacationItemManager _tHrPrsnVacationItemManager;
        private readonly ITHrPrsnVacationManager _tHrPrsnVacationManager;
        private readonly IVHrSetEmployTypeManager _vHrSetEmployTypeManager;
        private readonly IVHrSetCalendarAbsenceManager _vHrSetCalendarAbsenceManager;
        private readonly IVHrSetPrsnStatusManager _vHrSetPrsnStatusManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly IWFApiPrintingClient _wFApiPrintingClient;
        private readonly ITPaLogManager _tPaLogManager;
        /// <summary>
        /// Shared commit point for all manager changes; Print, CalculateVacationManual and
        /// ChangeWorkerVacationParameter call Save on it at the points where later steps need the
        /// data persisted.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Only passed to UserClaimsHelper.WFApiData when Print builds the printing client call.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        /// <summary>
        /// Snapshot of the options taken once in the constructor; only LogPaas is read, when Print
        /// writes its request and response log entries.
        /// </summary>
        private readonly AppSettings _appSettings;
        /// <summary>
        /// The category type is AuthenticationController as declared; only the failure path of
        /// Print writes to this logger.
        /// </summary>
        private readonly Microsoft.Extensions.Logging.ILogger<AuthenticationController> _logger;
        private readonly ITPwGridSettingsManager _tPwGridSettingsManager;
        private readonly ITPaUserSettingManager _tPaUserSettingManager;
        private readonly ITHrSetVacationFormulaManager _tHrSetVacationFormulaManager;
        private readonly IvhrPrsnCalendarAuthoManager _vhrPrsnCalendarAuthoManager;
        private readonly ITHrPrsnVacationPartManager _tHrPrsnVacationPartManager;
        private readonly ITHrPrsnVacationItemPartManager _tHrPrsnVacationItemPartManager;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;

        /// <summary>
        /// All dependencies arrive by constructor injection and are stored unchanged, except the
        /// options wrapper, whose Value is read here once.
        /// </summary>
        public CalculateVacationController(IMapper mapper, IvhrPrsnManager vhrPrsnManager, IThrPrsnManager thrPrsnManager, IDepartmentManager departmentManager,
            IThrJobManager thrJobManager, IThrParamManager thrParamManager, ITPaUserPrsnSettingManager tPaUserPrsnSettingManager, ITHrSetVacationFormulaMManager tHrSetVacationFormulaMManager,
            IVHrPrsnVacationManager vHrPrsnVacationManager, ITHrPrsnVacationManager tHrPrsnVacationManager, IVHrSetEmployTypeManager vHrSetEmployTypeManager,
            IVHrSetCalendarAbsenceManager vHrSetCalendarAbsenceManager, IVHrSetPrsnStatusManager vHrSetPrsnStatusManager, ITPaSysParamManager tPaSysParamManager,
            ITPaUserTemplateManager tPaUserTemplateManager, IWFApiPrintingClient wFApiPrintingClient, ITPaLogManager tPaLogManager, IUnitOfWork unitOfWork,
            ISessionCache sessionCache, IOptions<AppSettings> appSettings, Microsoft.Extensions.Logging.ILogger<AuthenticationController> logger, ITPwGridSettingsManager tPwGridSettingsManager,
            ITHrPrsnVacationItemManager tHrPrsnVacationItemManager, ITPaUserSettingManager tPaUserSettingManager, ITHrSetVacationFormulaManager tHrSetVacationFormulaManager,
            IvhrPrsnCalendarAuthoManager vhrPrsnCalendarAuthoManager, ITHrPrsnVacationPartManager tHrPrsnVacationPartManager, ITHrPrsnVacationItemPartManager tHrPrsnVacationItemPartManager,
            ITPaSysParamSysManager tPaSysParamSysManager) : base(mapper)
        {
            _vhrPrsnManager = vhrPrsnManager;
            _thrPrsnManager = thrPrsnManager;
            _departmentManager = departmentManager;
            _thrJobManager = thrJobManager;
            _thrParamManager = thrParamManager;
            _tPaUserPrsnSettingManager = tPaUserPrsnSettingManager;
            _tHrSetVacationFormulaMManager = tHrSetVacationFormulaMManager;
            _vHrPrsnVacationManager = vHrPrsnVacationManager;
            _tHrPrsnVacationManager = tHrPrsnVacationManager;
            _vHrSetEmployTypeManager = vHrSetEmployTypeManager;
            _vHrSetCalendarAbsenceManager = vHrSetCalendarAbsenceManager;
            _vHrSetPrsnStatusManager = vHrSetPrsnStatusManager;
            _tPaSysParamManager = tPaSysParamManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _wFApiPrintingClient = wFApiPrintingClient;
            _tPaLogManager = tPaLogManager;
            _unitOfWork = unitOfWork;
            _sessionCache = sessionCache;
            _appSettings = appSettings.Value;
            _logger = logger;
            _tPwGridSettingsManager = tPwGridSettingsManager;
            _tHrPrsnVacationItemManager = tHrPrsnVacationItemManager;
            _tPaUserSettingManager = tPaUserSettingManager;
            _tHrSetVacationFormulaManager = tHrSetVacationFormulaManager;
            _vhrPrsnCalendarAuthoManager = vhrPrsnCalendarAuthoManager;
            _tHrPrsnVacationPartManager = tHrPrsnVacationPartManager;
            _tHrPrsnVacationItemPartManager = tHrPrsnVacationItemPartManager;
            _tPaSysParamSysManager = tPaSysParamSysManager;
        }

        /// <summary>
        /// Returns the vacation rows matching the query filter, mapped to PrsnVacation contracts.
        /// </summary>
        [HttpGet]
        public IEnumerable<PrsnVacation> Get([FromQuery] CalculateVacationFilterRequest request)
        {
            // A user flagged as person-only leader who sent no employee filter gets it filled with
            // every worker code from the lookup list, so the query is bounded to those workers
            // instead of running with no employee limit.
            if (IsPersonOnlyLeader())
            {
                if (request.Employees == null || request.Employees.Count == 0)
                {
                    request.Employees = GetWorkersLookupItems().Select(w => w.WorkerCode).ToList();
                }
            }

            IEnumerable<VHrPrsnVacation> vHrPrsnVacations = _vHrPrsnVacationManager.Get(request);

            return _mapper.Map<List<PrsnVacation>>(vHrPrsnVacations);
        }

        /// <summary>
        /// Returns the caller's saved layout for the grid named "VacationsGrid", or null when none
        /// is stored or it cannot be read.
        /// </summary>
        [HttpGet("get-grid-settings")]
        public ActionResult<TableData> GetGridSettings() => GetTableData("VacationsGrid");

        /// <summary>
        /// Each dropdown comes from its own manager; ManualCriteria is null when no program setting
        /// exists, and CalculationYear follows the rule in GetCalculationYear.
        /// </summary>
        [HttpGet("filter-dropdown-data")]
        public ActionResult<CalculateVacationFilterData> GetFilterDropdownData() => new CalculateVacationFilterData
        {
            Employees = GetWorkersLookupItems(),
            Departments = _departmentManager.GetFilterDropdownData(),
            WorkingPlaces = _thrJobManager.GetFilterDropdownData(),
            CalculationYear = GetCalculationYear(),
            CalculationCriteria = _tHrSetVacationFormulaMManager.GetFilterDropdownData(),
            CalendarAbsenceTypes = _mapper.Map<List<SetCalendarAbsence>>(_vHrSetCalendarAbsenceManager.GetAbsenceTypes()),
            EmploymentStatuses = _vHrSetPrsnStatusManager.GetFilterDropdownData(),
            ManualCriteria = GetManualCriteria()
        };

        /// <summary>
        /// Builds the detail view for one worker and year. A missing vacation row yields null,
        /// while any exception, including one from the detail builders, yields an empty
        /// VacationDetails.
        /// </summary>
        [HttpGet("vacation-details")]
        public VacationDetails GetVacationDetails([FromQuery] VacationDetailsRequest request)
        {
            try
            {
                PrsnVacation vacation = _mapper.Map<PrsnVacation>(_vHrPrsnVacationManager.GetById(request.Worker, request.Year));

                if (vacation == null)
                {
                    return null;
                }

                VacationDetails vacationDetailsModel = new VacationDetails()
                {
                    Vacation = vacation,
                    Years = _vHrPrsnVacationManager.GetWorkerVacationYears(request.Worker),
                    FormulaVacationAdd = _thrPrsnManager.GetById(request.Worker).FirstOrDefault()?.AcFormulaVacationAdd
                };

                // Vacation rows whose VacationCalcType is "F" get the automatic breakdown; every
                // other value, including null, takes the manual branch.
                if (vacationDetailsModel.Vacation.VacationCalcType == "F")
                {
                    return GetAutomaticCalculationDetails(request, vacationDetailsModel);
                }
                else
                {
                    return GetManualCalculationDetails(request, vacationDetailsModel);
                }
            }
            catch (Exception)
            {
                return new VacationDetails();
            }
        }

        /// <summary>
        /// Supplies the defaults the create form needs for one worker and target year.
        /// </summary>
        [HttpGet("vacation-create-data/{worker}/{year}")]
        public VacationCreateData GetVacationCreateData(string worker, int year)
        {
            VHrPrsnAutho workerData = _vhrPrsnManager.GetById(worker);

            // The highest stored vacation year for the worker; FirstOrDefault gives 0 when the
            // worker has none, which the next statement turns into a null VacationLastYr.
            int latestWorkerYear = _vHrPrsnVacationManager.GetWorkerVacationYears(worker).OrderByDescending(x => x).FirstOrDefault();
            // DDZD is computed as of the last day of the requested year; a year outside the range
            // DateTime accepts throws here.
            var endDate = new DateTime(year, 12, 31);
            VacationCreateData vacationCreateData = new VacationCreateData()
            {
                DateEnter = workerData?.AdDateEnter,
                StartAbsence = workerData?.AdStartAbsence,
                VacationLastYr = (latestWorkerYear == 0 ? null : _vHrPrsnVacationManager.GetById(worker, latestWorkerYear)?.AnVacationLastYr),
                DDZD = _vHrPrsnVacationManager.GetDDZD(worker, endDate)
            };

            return vacationCreateData;
        }

        [HttpGet("GetEmployTypes")]
        public IEnumerable<EmployTypes> GetEmployTypes()
        {
            var employTypes = _vHrSetEmployTypeManager.Get();
            return _mapper.Map<List<EmployTypes>>(employTypes);
        }

        /// <summary>
        /// Passes the criteria string to the formula manager and returns its list unchanged.
        /// </summary>
        [HttpGet("GetAutomaticCriteria")]
        public IEnumerable<string> GetAutomaticCriteria(string criteria) => _tHrSetVacationFormulaManager.GetAutomaticCriteria(criteria);

        /// <summary>
        /// Runs the calculation for the selected workers and returns one message string per result;
        /// any exception returns an empty list.
        /// </summary>
        [HttpPost("CalculateVacation")]
        public IEnumerable<string> CalculateVacation(VacationCreateRequest request)
        {
            try
            {
                // Reads the localization code from the system parameter rows; SingleOrDefault
                // throws if more than one row exists, which the catch turns into an empty result.
                var localization = SELTATIX.Contracts.Enums.Localization.Parse(_tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());
                // Proportional data is kept only when localization is RS and the request asks for
                // it; in every other case it is cleared so neither calculation path sees it.
                if(localization != SELTATIX.Contracts.Enums.Localization.Code.RS || !request.IsProportional)
                {
                    request.VacationProportional = null;
                }
                // CalculationType "V" selects the per-worker manual path; any other value,
                // including null, goes to the automatic path.
                if (request.VacationInfo.CalculationType == "V")
                {
                    return CalculateVacationManual(request.VacationInfo, request.VacationProportional);
                }
                else
                {
                    return CalculateVacationAutomatic(request.VacationInfo, request.VacationProportional);
                }
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Uses the same worker selection rules as the calculation itself, so the proportional
        /// preview covers exactly the workers a following CalculateVacation call would process.
        /// </summary>
        [HttpPost("ProportionalCalculateVacation")]
        public IEnumerable<VacationProportional> ProportionalCalculateVacation(VacationCreateRequest request)
        {
            var calculationWorkers = GetWorkersForCalculation(request.VacationInfo);
            var workersKeys = calculationWorkers?.Select(x => x.AcWorker);
            var proportionalVacations = _tHrPrsnVacationManager.PrepareProportionalCalculation(workersKeys, request.VacationInfo);
            return _mapper.Map<IEnumerable<VacationProportional>>(proportionalVacations);
        }

        /// <summary>
        /// Renders a report to PDF. Filter values are copied into the form template, saved under a
        /// fresh GUID name, read by the printing service through that name, and then removed. Any
        /// exception is logged and the method returns null.
        /// </summary>
        [HttpPost]
        [Route("Print")]
        public async Task<PrintingErrorResponse> Print(CalculateVacationsPrintRequest data)
        {
            try
            {

                // Report keys in this set get a different field visibility setup below; the values
                // themselves are matched as plain strings against PrintType.
                var AdvancePrintings = new HashSet<string>() { "391", "392", "393", "394", "39J" };
                CalculateVacationTemplate printingModel = new CalculateVacationTemplate();

                // The report is chosen by prefixing PrintType with "RPT_".
                printingModel.fVrsta.GetReport = "RPT_" + data.PrintType;
                printingModel.cbDeptMultiselect.Text = data.Departments != null ? data.Departments : string.Empty;
                printingModel.cbWorkerMultiselect.Text = data.Workers != null ? data.Workers : string.Empty;
                printingModel.cbPrsnjobMultiselect.Text = data.WorkPlaces != null ? data.WorkPlaces : string.Empty;
                printingModel.cbCostDrvMultiselect.Text = data.CostDrvs != null ? data.CostDrvs : string.Empty;
                // Missing dates are sent as the string "0"; present ones use the "dd. MM. yyyy"
                // pattern, day and month two digits each. The same rule applies to every date
                // field below.
                printingModel.dtpObdobjeOd.EditValue = data.From.HasValue ? data.From.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.dtpObdobjeDo.EditValue = data.To.HasValue ? data.To.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.dblcDELOVNORAZMERJE.Text = data.EmployType != null ? data.EmployType : string.Empty;
                printingModel.fAbsenceType.Text = data.Category != null ? data.Category : string.Empty;
                // An empty or missing VacationType selects ItemIndex "-1". Visible depends only on
                // null, so an empty string still gives Visible -1 while ItemIndex is "-1".
                printingModel.fTipOdsotnosti.ItemIndex = !string.IsNullOrEmpty(data.VacationType) ? data.VacationType : "-1";
                printingModel.fTipOdsotnosti.Visible = data.VacationType != null ? -1 : 0;
                // Checked and State move in pairs: an empty or missing ActiveWorkers gives 0 and
                // 2, "T" gives -1 and 1, and any other value gives 0 and 0.
                printingModel.cbAktivni.Checked = string.IsNullOrEmpty(data.ActiveWorkers) ? 0 : data.ActiveWorkers == "T" ? -1 : 0;
                printingModel.cbAktivni.State = string.IsNullOrEmpty(data.ActiveWorkers) ? 2 : data.ActiveWorkers == "T" ? 1 : 0;
                // The two boolean flags use -1 for Checked and 1 for State when set, and 0 for
                // both when not.
                printingModel.fholidays.Checked = data.Holidays ? -1 : 0;
                printingModel.fholidays.State = data.Holidays ? 1 : 0;
                printingModel.fLanskiDopust.Checked = data.UnusedVacation ? -1 : 0;
                printingModel.fLanskiDopust.State = data.UnusedVacation ? 1 : 0;
                printingModel.cbPrsnStatus.EditValue = data.Status ?? string.Empty;
                // Both year fields get the same text, which is empty when no year was sent.
                printingModel.dblcDopustLeto.Text = data.Year.HasValue ? data.Year.ToString() : string.Empty;
                printingModel.eDopustLeto.Text = data.Year.HasValue ? data.Year.ToString() : string.Empty;
                printingModel.fDopustDet.Text = data.VacationForPeriod?? string.Empty;
                // TextArray receives the raw value, which may be null, while Text above falls back
                // to an empty string.
                printingModel.fDopustDet.TextArray = data.VacationForPeriod;
                printingModel.FDopustDetName.Text = data.VacationForPeriodName ?? string.Empty;
                printingModel.cmbPolPol.ItemIndex = !string.IsNullOrEmpty(data.PolPol) ? data.PolPol : "-1";
                // Empty bounds are sent as "0".
                printingModel.ednVredOd.Value = !string.IsNullOrEmpty(data.PolValueFrom) ? data.PolValueFrom : 0.ToString();
                printingModel.ednVredDo.Value = !string.IsNullOrEmpty(data.PolValueTo) ? data.PolValueTo : 0.ToString();
                printingModel.dtpDatumVstopaOd.EditValue = data.EmployedStartFrom.HasValue ? data.EmployedStartFrom.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.dtpDatumVstopaDo.EditValue = data.EmployedStartTo.HasValue ? data.EmployedStartTo.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.dtpZaposlitevDoOd.EditValue = data.EmployedToFrom.HasValue ? data.EmployedToFrom.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.dtpZaposlitevDoDo.EditValue = data.EmployedToTo.HasValue ? data.EmployedToTo.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.dtpDatumIzstopaOd.EditValue = data.EmployedEndFrom.HasValue ? data.EmployedEndFrom.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.dtpDatumIzstopaDo.EditValue = data.EmployedEndTo.HasValue ? data.EmployedEndTo.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.dtpZaposlenOd.EditValue = data.EmployedFrom.HasValue ? data.EmployedFrom.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.dtpZaposlenDo.EditValue = data.EmployedTo.HasValue ? data.EmployedTo.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.dtpZaposlNadan.EditValue = data.EmployedAsOf.HasValue ? data.EmployedAsOf.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.fDateEnterFrom.EditValue = data.DateEnterFrom.HasValue ? data.DateEnterFrom.Value.ToString("dd. MM. yyyy") : "0";
                printingModel.fDateEnterTo.EditValue = data.DateEnterTo.HasValue ? data.DateEnterTo.Value.ToString("dd. MM. yyyy") : "0";

                // For the advanced report keys, dblcDopustLeto, fLanskiDopust and
                // fPayRollSendedByEMail are hidden and the two dtpObdobje date fields are shown,
                // overriding any earlier visibility.
                if (AdvancePrintings.Contains(data.PrintType))
                {
                    printingModel.dblcDopustLeto.Visible = 0;
                    printingModel.fLanskiDopust.Visible = 0;
                    printingModel.fPayRollSendedByEMail.Visible = 0;
                    printingModel.dtpObdobjeOd.Visible = -1;
                    printingModel.dtpObdobjeDo.Visible = -1;
                }

                // The whole model is serialized to XML and stored as the template value; the GUID
                // serves as the template name, the log key and the logGUID for the printing call.
                string template = XmlHelper.SerializeToXml(printingModel);
                string guid = Guid.NewGuid().ToString();

                // The template is stored as active and private to the calling user, with the
                // public, default, dashboard and graph flags all set to "F".
                TPaUserTemplate createTemplateModel = new TPaUserTemplate()
                {
                    AcFormName = "DopIzpis",
                    AcName = guid,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = template
                };

                // Establish the Embeded font export
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));

                // The template must be committed before GetPrint runs, because the printing
                // request refers to it only by its GUID name.
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                // Request and response log entries share the GUID, so one print can be traced from
                // both sides.
                _tPaLogManager.InsertLog(guid, "Request sent (Printing TDopIzpis " + data.PrintType + ")", "SeltatixRQ", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);
                PrintingErrorResponse printRes = await _wFApiPrintingClient.GetPrint(UserClaimsHelper.WFApiData(User, _sessionCache), new PrintingRequest() { FormClassName = "TDopIzpis", ReportKey = data.PrintType, ExportExt = ".pdf", FormTemplateName = guid, logGUID = guid });
                _tPaLogManager.InsertLog(guid, "Response received (Printing TDopIzpis " + data.PrintType + ")", "SeltatixRS", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

                // After the response arrives, the temporary template is deleted and the deletion
                // committed, so each print leaves no template row behind on this path.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                return printRes;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Print",
                    Area = (int)LogAreaType.HR,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });
                return null;
            }
        }

        /// <summary>
        /// Delegates to the part manager, which returns the vacation periods for the request.
        /// </summary>
        [HttpPost]
        [Route("get-vacation-periods")]
        public IEnumerable<VacationPeriod> GetVacationPeriods(VacationPeriodsLookupRequest request)
        {
            return _tHrPrsnVacationPartManager.GetVacationPeriodsAuthorized(request);
        }

        /// <summary>
        /// Builds the Pol dropdown from the caption fields of the first parameter row. Keys 0 to 11
        /// map in order to acCapWrk01, 03 to 07 and 22 to 27. No parameter row, which makes First
        /// throw, or any other error gives an empty list.
        /// </summary>
        [HttpGet]
        [Route("get-print-pol-lookup-items")]
        public IEnumerable<Select2Response> GetPrintPolLookupItems()
        {
            try
            {
                var operativeWorker = _thrParamManager.Get().First();

                return new List<Select2Response>
            {
                new Select2Response { Key = "0", Value = operativeWorker.acCapWrk01 },
                new Select2Response { Key = "1", Value = operativeWorker.acCapWrk03 },
                new Select2Response { Key = "2", Value = operativeWorker.acCapWrk04 },
                new Select2Response { Key = "3", Value = operativeWorker.acCapWrk05 },
                new Select2Response { Key = "4", Value = operativeWorker.acCapWrk06 },
                new Select2Response { Key = "5", Value = operativeWorker.acCapWrk07 },
                new Select2Response { Key = "6", Value = operativeWorker.acCapWrk22 },
                new Select2Response { Key = "7", Value = operativeWorker.acCapWrk23 },
                new Select2Response { Key = "8", Value = operativeWorker.acCapWrk24 },
                new Select2Response { Key = "9", Value = operativeWorker.acCapWrk25 },
                new Select2Response { Key = "10", Value = operativeWorker.acCapWrk26 },
                new Select2Response { Key = "11", Value = operativeWorker.acCapWrk27 }
            };
            }
            catch
            {
                return new List<Select2Response>();
            }
        }

        #region Private functions
        /// <summary>
        /// For each selected worker, creates a vacation row for the requested year from the request
        /// values, marks the worker as manually calculated, commits, and runs the manual
        /// calculation. Each result string is collected in worker order.
        /// </summary>
        private IEnumerable<string> CalculateVacationManual(VacationInfo request, List<VacationProportional> proportionalVacations)
        {
            // A failure stops the run and returns the results of the workers calculated before it.
            List<string> calculationResults = new List<string>();
            try
            {
                List<LanreVex.WebApiDomain.Models.VHrPrsnCalendarAutho> calculationWorkers = GetWorkersForCalculation(request);

                foreach (var worker in calculationWorkers)
                {
                    THrPrsnVacation vacationExist = _tHrPrsnVacationManager.GetById(worker.AcWorker, request.Year);

                    // An existing row for the year is skipped unless RewritePeriod is set; in that
                    // case it is deleted and replaced by a new one in the same commit below.
                    if (vacationExist != null)
                    {
                        if (!request.RewritePeriod)
                        {
                            continue;
                        }
                        else
                        {
                            _tHrPrsnVacationManager.Delete(vacationExist);
                        }
                    }

                    // workerCount is the size of the whole selection and does not change between
                    // iterations; GetVacationLastYear uses it to decide whether the request's
                    // carryover value applies.
                    var workerCount = calculationWorkers.Count();
                    decimal vacationLastYear = GetVacationLastYear(worker.AcWorker, workerCount, request);
                    THrPrsnVacation createVacationModel = new THrPrsnVacation();
                    // The mapper builds the entity from the request values; worker code and
                    // carryover are set on it afterwards because they differ per worker.
                    createVacationModel = _mapper.Map<THrPrsnVacation>(request);

                    createVacationModel.AcWorker = worker.AcWorker;
                    createVacationModel.AnVacationLastYr = vacationLastYear;

                    _tHrPrsnVacationManager.Create(createVacationModel);
                    ChangeWorkerVacationCalcType(worker.AcWorker, "V");
                    // Commits the delete, the new row and the calc type change before
                    // CalculateManual runs for this worker.
                    _unitOfWork.Save();

                    string result = _tHrPrsnVacationManager.CalculateManual(worker.AcWorker, request.Year, request.IsDateEnd, request.RewritePeriod, request.DateCalcLOS, proportionalVacations);
                    calculationResults.Add(result);
                }

                return calculationResults;
            }
            catch (Exception)
            {
                return calculationResults;
            }
        }

        /// <summary>
        /// Marks every selected worker as calculated by formula, stores the chosen formula and
        /// additional-days value on each, then runs one bulk automatic calculation. Each of the
        /// three updates commits separately, so they stay saved even if the calculation then throws
        /// and an empty list is returned.
        /// </summary>
        private IEnumerable<string> CalculateVacationAutomatic(VacationInfo request, List<VacationProportional> proportionalVacations)
        {
            try
            {
                var calculationWorkers = GetWorkersForCalculation(request);
                var calculationWorkersKeys = calculationWorkers?.Select(x => x.AcWorker);

                ChangeWorkerVacationParameter(calculationWorkersKeys, "F", ChangeWorkerVacationCalcType);
                ChangeWorkerVacationParameter(calculationWorkersKeys, request.CalculationCriteria, ChangeWorkerVacationFormula);
                // The additional-days number travels as a string and is parsed back to an integer
                // in ChangeWorkerVacationAdditional.
                ChangeWorkerVacationParameter(calculationWorkersKeys, request.VacationAdditional.ToString(), ChangeWorkerVacationAdditional);

                var results = _tHrPrsnVacationManager.CalculateAutomatic(calculationWorkersKeys, request.Year, request.IsDateEnd, request.RewritePeriod, request.DateCalcLOS, proportionalVacations);

                return results;
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Reads the "Program" user setting of type "C" and returns the labelled manual criteria
        /// found in its XML. Returns null when the setting is missing, and an empty sequence when
        /// no item matches.
        /// </summary>
        private IEnumerable<ManualCriteria> GetManualCriteria()
        {
            var program = _tPaUserSettingManager.GetProgramSettingsByAcTypeAndAcKey("C", "Program");

            if (program != null)
            {
                IEnumerable<ManualCriteria> manualCriterias = new List<ManualCriteria>();

                var document = XDocument.Parse(program.AxData);
                // Only Item elements under Items whose Id appears in
                // VacationManualCriteriaItems.Items are kept; every Item needs an Id attribute,
                // because a missing one throws here.
                var items = document.Descendants("Items").Elements("Item")
                    .Where(n => VacationManualCriteriaItems.Items.Contains(n.Attribute("Id").Value)).ToList();
                foreach (XElement element in items)
                {
                    // The element's text content becomes the label, while the full serialized
                    // element, including tags and attributes, is what the cases below search.
                    string vacationManualCriteria = element.Value.ToString();
                    var data = element.ToString();

                    // Cases are tested top to bottom with case-insensitive substring matching, so
                    // an element containing more than one known name is filed under the first case
                    // that matches. An element matching none is ignored.
                    switch (data)
                    {
                        case string str when str.Contains("VacationKids", StringComparison.OrdinalIgnoreCase):
                            {
                                // An element with an empty label adds nothing, so the sequence
                                // lists only criteria that have a title.
                                manualCriterias = !string.IsNullOrEmpty(vacationManualCriteria) ? manualCriterias.Append(new ManualCriteria
                                {
                                    Name = "VacationKids",
                                    Title = vacationManualCriteria
                                }) : manualCriterias;
                                break;
                            }
                        case string str when str.Contains("VacationDisab", StringComparison.OrdinalIgnoreCase):
                            {
                                manualCriterias = !string.IsNullOrEmpty(vacationManualCriteria) ? manualCriterias.Append(new ManualCriteria
                                {
                                    Name = "VacationDisab",
                                    Title = vacationManualCriteria
                                }) : manualCriterias;
                                break;
                            }
                        case string str when str.Contains("VacationCircum", StringComparison.OrdinalIgnoreCase):
                            {
                                manualCriterias = !string.IsNullOrEmpty(vacationManualCriteria) ? manualCriterias.Append(new ManualCriteria
                                {
                                    Name = "VacationCircum",
                                    Title = vacationManualCriteria
                                }) : manualCriterias;
                                break;
                            }
                        case string str when str.Contains("VacationAdditional", StringComparison.OrdinalIgnoreCase):
                            {
                                manualCriterias = !string.IsNullOrEmpty(vacationManualCriteria) ? manualCriterias.Append(new ManualCriteria
                                {
                                    Name = "VacationAdditional",
                                    Title = vacationManualCriteria
                                }) : manualCriterias;
                                break;
                            }
                        case string str when str.Contains("VacationF1", StringComparison.OrdinalIgnoreCase):
                            {
                                manualCriterias = !string.IsNullOrEmpty(vacationManualCriteria) ? manualCriterias.Append(new ManualCriteria
                                {
                                    Name = "VacationF1",
                                    Title = vacationManualCriteria
                                }) : manualCriterias;
                                break;
                            }
                        case string str when str.Contains("VacationF2", StringComparison.OrdinalIgnoreCase):
                            {
                                manualCriterias = !string.IsNullOrEmpty(vacationManualCriteria) ? manualCriterias.Append(new ManualCriteria
                                {
                                    Name = "VacationF2",
                                    Title = vacationManualCriteria
                                }) : manualCriterias;
                                break;
                            }
                        case string str when str.Contains("VacationF3", StringComparison.OrdinalIgnoreCase):
                            {
                                manualCriterias = !string.IsNullOrEmpty(vacationManualCriteria) ? manualCriterias.Append(new ManualCriteria
                                {
                                    Name = "VacationF3",
                                    Title = vacationManualCriteria
                                }) : manualCriterias;
                                break;
                            }
                    }
                }

                return manualCriterias;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the first parameter row. When acVacationCurrentYear is a true flag, returns the
        /// server clock's current year; otherwise returns anVacationYr cast to int, so a stored
        /// value of N gives N.
        /// </summary>
        private int GetCalculationYear()
        {
            var thrParam = _thrParamManager.Get().Select(p => new
            {
                p.acVacationCurrentYear,
                p.anVacationYr,
            }).FirstOrDefault();

            if (thrParam.acVacationCurrentYear.FlagToBoolean())
            {
                return DateTime.Now.Year;
            }

            return (int)thrParam.anVacationYr;
        }

        /// <summary>
        /// The worker list used both for the employee dropdown and to fill a leader's empty filter
        /// in Get.
        /// </summary>
        private List<EmployeeFilterData> GetWorkersLookupItems()
        {
            return _vhrPrsnCalendarAuthoManager.GetFilteredWorkers(null, false);
        }

        /// <summary>
        /// Code of the worker linked to the signed-in user, or null when none is linked.
        /// </summary>
        private string GetWorkerCode()
        {
            var worker = _thrPrsnManager.GetWorkerByUserId(UserClaimsHelper.Id(User));
            return worker?.AcWorker;
        }

        /// <summary>
        /// False when the user has no person-setting row.
        /// </summary>
        private bool IsPersonOnlyLeader()
        {
            var userPersonSetting = _tPaUserPrsnSettingManager.Get(UserClaimsHelper.Id(User));
            bool personOnlyLeader = userPersonSetting is not null ? userPersonSetting.PersonOnlyLeader : false;
            return personOnlyLeader;
        }

        /// <summary>
        /// Deserializes the user's stored XML grid settings into TableData and returns a copy
        /// holding only TableName, Columns and DatatableData. Returns null when no setting exists
        /// or the XML cannot be read.
        /// </summary>
        private TableData GetTableData(string tableName)
        {
            try
            {
                var userSetting = _tPwGridSettingsManager.GetTable(tableName, UserClaimsHelper.Id(User));

                if (userSetting != null)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(TableData));
                    using (TextReader textReader = new StringReader(userSetting.axSettings))
                    {
                        using (XmlReader reader = XmlReader.Create(textReader))
                        {
                            TableData tableData = (TableData)serializer.Deserialize(reader);
                            return new TableData
                            {
                                TableName = tableData.TableName,
                                Columns = tableData.Columns,
                                DatatableData = tableData.DatatableData
                            };
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Resolves which workers a calculation touches. It starts from explicit employee codes, or
        /// from permission flags when none are given, then narrows or widens that set by
        /// department, job and status filters.
        /// </summary>
        private List<LanreVex.WebApiDomain.Models.VHrPrsnCalendarAutho> GetWorkersForCalculation(VacationInfo request)
        {
            var workers = _vhrPrsnCalendarAuthoManager.GetWorkersForVacation();
            List<LanreVex.WebApiDomain.Models.VHrPrsnCalendarAutho> calculationWorkers = new List<LanreVex.WebApiDomain.Models.VHrPrsnCalendarAutho>();

            // A null list or a list with one empty code counts as no selection. A list with zero
            // entries does not count as none, so the else branch then matches no worker.
            bool noEmployeesSelected = request.Employees == null || (request.Employees.Count() == 1 && string.IsNullOrEmpty(request.Employees.FirstOrDefault()));
            if (noEmployeesSelected)
            {
                string currentWorkerCode = GetWorkerCode();
                // With no selection, the caller's own record is included only with CanUpdateOwn
                // and every other worker only with CanUpdateOthers. If the caller has no linked
                // worker code, every worker counts as "other".
                calculationWorkers = workers.Where(x => (x.AcWorker == currentWorkerCode && request.CanUpdateOwn) || (x.AcWorker != currentWorkerCode && request.CanUpdateOthers)).ToList();
            }
            else
            {
                calculationWorkers = workers.Where(x => request.Employees.Contains(x.AcWorker)).ToList();
            }

            // The department and job filters start this step; statuses only narrow it. Within
            // workersToAdd a null list means no restriction, and all given lists must match
            // together.
            if ((request.Departments != null && request.Departments.Any()) || (request.WorkingPlaces != null && request.WorkingPlaces.Any()))
            {
                var workersToAdd = workers.Where(x =>
                    (request.Departments == null || request.Departments.Contains(x.AcDept)) &&
                    (request.WorkingPlaces == null || request.WorkingPlaces.Contains(x.AcJob)) &&
                    (request.WorkingStatuses == null || request.WorkingStatuses.Contains(x.AcActive))).ToList();

                // Without an employee selection the filters narrow the permitted set: no employees
                // plus Departments ["D1"] keeps only permitted D1 workers. With a selection they
                // widen it: Employees ["A"] plus Departments ["D1"] gives A and every D1 worker.
                if (noEmployeesSelected)
                {
                    calculationWorkers = calculationWorkers.Where(x => workersToAdd.Any(w => w.AcWorker == x.AcWorker)).ToList();
                }
                else
                {
                    calculationWorkers.AddRange(workersToAdd);
                    // Distinct drops entries that compare equal, such as a worker picked by code
                    // and matched again by department.
                    calculationWorkers = calculationWorkers.Distinct().ToList();
                }
            }

            return calculationWorkers;
        }

        /// <summary>
        /// Carryover from the previous year for one worker. When the request names exactly one
        /// employee and the selection holds exactly one worker, the request's VacationLastYr is
        /// used as typed. Otherwise the value comes from the worker's highest stored year, or 0
        /// when no row exists.
        /// </summary>
        private decimal GetVacationLastYear(string worker, int workerCount, VacationInfo request)
        {
            int latestWorkerYear = _vHrPrsnVacationManager.GetWorkerVacationYears(worker).OrderByDescending(x => x).FirstOrDefault();

            if ((request.Employees != null && request.Employees.Count() == 1) && workerCount == 1)
            {
                return request.VacationLastYr;
            }

            return _vHrPrsnVacationManager.GetById(worker, latestWorkerYear)?.AnVacationLastYr ?? 0;
        }

        /// <summary>
        /// Applies one setter to every worker key, then commits once for the whole batch; a null
        /// key list does nothing and saves nothing.
        /// </summary>
        private void ChangeWorkerVacationParameter(IEnumerable<string> workerKeys, string value, Action<string, string> action)
        {
            if (workerKeys != null)
            {
                foreach (var worker in workerKeys)
                {
                    action.Invoke(worker, value);
                }

                _unitOfWork.Save();
            }
        }

        /// <summary>
        /// Sets the calc type on the worker's first person row and stages the update with the
        /// caller's user id; the caller is responsible for committing it.
        /// </summary>
        private void ChangeWorkerVacationCalcType(string workerKey, string calcType)
        {
            var worker = _thrPrsnManager.GetById(workerKey).FirstOrDefault();

            worker.AcVacationCalcType = calcType;
            _thrPrsnManager.Update(worker, UserClaimsHelper.Id(User));
        }

        /// <summary>
        /// Stores the formula code on the worker's first person row; the update is committed by the
        /// caller.
        /// </summary>
        private void ChangeWorkerVacationFormula(string workerKey, string vacationFormula)
        {
            var worker = _thrPrsnManager.GetById(workerKey).FirstOrDefault();

            worker.AcFormulaVacation = vacationFormula;
            _thrPrsnManager.Update(worker, UserClaimsHelper.Id(User));
        }

        private void ChangeWorkerVacationAdditional(string workerKey, string vacationAdditional)
        {
            // A value that does not parse, such as an empty string, leaves intValue at 0, so the
            // worker gets 0 additional days; "3" gives 3.
            int.TryParse(vacationAdditional, out int intValue);
            var worker = _thrPrsnManager.GetById(workerKey).FirstOrDefault();

            worker.AcFormulaVacationAdd = intValue;
            _thrPrsnManager.Update(worker, UserClaimsHelper.Id(User));
        }

        /// <summary>
        /// Fills the automatic breakdown. With a Period, the criteria and formula come from the
        /// per-period tables; without one, they cover the whole year.
        /// </summary>
        private VacationDetails GetAutomaticCalculationDetails(VacationDetailsRequest request, VacationDetails vacationDetailsModel)
        {
            if (request.Period != null)
            {
                vacationDetailsModel.AutomaticCriteria = _tHrPrsnVacationItemPartManager.GetAutomaticCriteriaForPeriod(request.Worker, request.Year, (int)request.Period);
                vacationDetailsModel.AutomaticCalculationFormula = _tHrPrsnVacationPartManager.GetVacationFormulaForPeriod(request.Worker, request.Year, (int)request.Period);
            }
            else
            {
                vacationDetailsModel.AutomaticCriteria = _tHrPrsnVacationItemManager.GetAutomaticCriteria(request.Worker, request.Year);
                // Without a period the formula value is the sum of criterion days converted to
                // int; if AnDays is fractional, Convert.ToInt32 rounds to the nearest integer with
                // ties to even, so a sum of 20.5 gives 20 and 21.5 gives 22.
                vacationDetailsModel.AutomaticCalculationFormula = Convert.ToInt32(vacationDetailsModel.AutomaticCriteria.Sum(x => x.AnDays));
            }

            // AnnualLeaveSum is null only when the criteria list is null.
            vacationDetailsModel.AnnualLeaveSum = vacationDetailsModel.AutomaticCriteria?.Sum(x => x.AnDaysPerYear);

            // Periods are always loaded for the whole year, even when a single Period was
            // requested.
            vacationDetailsModel.VacationPeriods = _tHrPrsnVacationPartManager.GetVacationPeriods(request.Worker, request.Year);

            return vacationDetailsModel;
        }

        /// <summary>
        /// Fills the manual view with the criteria labels, entry date, absence start and DDZD as of
        /// the last day of the requested year. Manual rows carry no periods, so an empty list is
        /// returned rather than null.
        /// </summary>
        private VacationDetails GetManualCalculationDetails(VacationDetailsRequest request, VacationDetails vacationDetailsModel)
        {
            var workerData = _vhrPrsnManager.GetById(request.Worker);
            var endDate = new DateTime(request.Year, 12, 31);

            vacationDetailsModel.ManualCriteria = GetManualCriteria();
            vacationDetailsModel.DateEnter = workerData?.AdDateEnter;
            vacationDetailsModel.StartAbsence = workerData?.AdStartAbsence;
            vacationDetailsModel.DDZD = _vHrPrsnVacationManager.GetDDZD(request.Worker, endDate);
            vacationDetailsModel.VacationPeriods = new List<VacationPeriod>();

            return vacationDetailsModel;
        }
        #endregion
    }
}
