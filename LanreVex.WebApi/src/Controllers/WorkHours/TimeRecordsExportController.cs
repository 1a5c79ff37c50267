/*
 * Serves three authenticated POST endpoints that turn a time-record filter into a downloadable
 * file: a PDF of time records, a work-hours Excel workbook and a salary-import Excel workbook.
 * Each endpoint first applies the request's localization and language. It then fetches rows
 * through the calendar managers using the caller's worker code and user id, maps them into the
 * export library's models, and passes them to one export service that returns the file bytes. The
 * PDF and work-hours exports first narrow the requested workers to the permitted set and answer
 * 400 when none remain. Company text and person names come from the system-parameter and person
 * managers.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Net.Http.Headers;
using Microsoft.Extensions.Hosting;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.WorkHours;

[Route("api/v1/time-records/export")]
[ApiController]
[Authorize]
public class TimeRecordsExportController : ControllerBase
{
	/// <summary>
	/// All dependencies are injected once per controller instance and only read afterwards; the
	/// calendar managers supply the rows, and the three export services each build one file type.
	/// </summary>
	private readonly IHostEnvironment _hostEnvironment;
	private readonly ITPACalendarManager _tPACalendarManager;
	private readonly ITHrPrsnCalendarManager _tHrPrsnCalendarManager;
	private readonly IvhrPrsnCalendarAuthoManager _vhrPrsnCalendarAuthoManager;
	private readonly IThrPrsnManager _thrPrsnManager;
	private readonly IVpaSysParamManager _vpaSysParamManager;
	private readonly SELTATIX.Exports.Interfaces.ITimeRecordPdfExportService _timeRecordPdfExportService;
	private readonly SELTATIX.Exports.Interfaces.IWorkHoursExcelExportService _workHoursExcelExportService;
	private readonly SELTATIX.Exports.Interfaces.ITimeAttendanceExcelExportService _timeAttendanceExcelExportService;

	public TimeRecordsExportController(
		IHostEnvironment hostEnvironment,
		ITPACalendarManager tPACalendarManager,
		ITHrPrsnCalendarManager tHrPrsnCalendarManager,
		IvhrPrsnCalendarAuthoManager vhrPrsnCalendarAuthoManager,
		IThrPrsnManager thrPrsnManager,
		IVpaSysParamManager vpaSysParamManager,
		SELTATIX.Exports.Interfaces.ITimeRecordPdfExportService timeRecordPdfExportService,
		SELTATIX.Exports.Interfaces.IWorkHoursExcelExportService workHoursExcelExportService,
		SELTATIX.Exports.Interfaces.ITimeAttendanceExcelExportService timeAttendanceExcelExportService)
	{
		_hostEnvironment = hostEnvironment;
		_tPACalendarManager = tPACalendarManager;
		_tHrPrsnCalendarManager = tHrPrsnCalendarManager;
		_vhrPrsnCalendarAuthoManager = vhrPrsnCalendarAuthoManager;
		_thrPrsnManager = thrPrsnManager;
		_vpaSysParamManager = vpaSysParamManager;
		_timeRecordPdfExportService = timeRecordPdfExportService;
		_workHoursExcelExportService = workHoursExcelExportService;
		_timeAttendanceExcelExportService = timeAttendanceExcelExportService;
	}

	/// <summary>
	/// Export time records as PDF
	/// </summary>
	[HttpPost("pdf")]
	public IActionResult ExportPdf([FromBody] TimeRecordFilterRequest filterRequest)
	{
		// This must run before any localized text is read, because the file name chosen below
		// comes from the same shared localizer that this call updates.
		SetLocalizationFromRequest(filterRequest);

		var workers = filterRequest.Workers ?? new List<string>();
		// The selection is judged on the raw request and only by its first entry, so both [] and
		// ["", "A"] count as no selection.
		var hasWorkers = workers.Count > 0 && !string.IsNullOrEmpty(workers.FirstOrDefault());

		// The result is either the permitted subset of the requested codes or, for an empty
		// selection, every permitted code. An empty result therefore means none of the requested
		// workers may be shown.
		var validatedWorkers = ValidateAndFilterWorkers(filterRequest);
		if (validatedWorkers == null || !validatedWorkers.Any())
		{
			return BadRequest("No valid workers found");
		}

		// Overwriting Workers makes both manager queries and ToExportFilter below use only
		// permitted codes.
		filterRequest.Workers = validatedWorkers;

		var worker = GetWorkerCode();
		// Actual attendance and planned records are fetched separately with the same filter,
		// worker code and user id, then mapped to the export row model.
		var timeAttendances = _tPACalendarManager.GetTimeAttendance(filterRequest, worker, User.Id())
			.ToResponseModels().Select(ToExportTimeRecord).ToList();
		var plannedTimeRecords = _tPACalendarManager.GetPlannedRecords(filterRequest, worker, User.Id())
			.ToResponseModels().Select(ToExportTimeRecord).ToList();

		var gridSettings = GetGridSettings();
		var companyInfo = GetCompanyInfo();
		var userDisplayName = GetUserDisplayName();

		// Names are looked up from the validated list, and only when workers were chosen. An empty
		// selection therefore shows no names, not the whole permitted set.
		var workerNames = hasWorkers ? GetWorkerNames(validatedWorkers) : new List<string>();

		var basePath = GetBasePath();

		var pdfRequest = new SELTATIX.Exports.Models.TimeRecordPdfExportRequest
		{
			FilterRequest = ToExportFilter(filterRequest),
			TimeAttendances = timeAttendances,
			PlannedTimeRecords = plannedTimeRecords,
			GridSettings = gridSettings,
			CompanyInfo = companyInfo,
			UserDisplayName = userDisplayName,
			WorkerNames = workerNames,
			BasePath = basePath
		};

		var pdfBytes = _timeRecordPdfExportService.GeneratePdf(pdfRequest);

		// IsAttendanceReport picks between the two localized base names; the same flag is also
		// passed to the PDF service inside the filter.
		var fileName = filterRequest.IsAttendanceReport
			? $"{LanreVex_Data.Localizations.Localizer.Loc.Attendance}.pdf"
			: $"{LanreVex_Data.Localizations.Localizer.Loc.TimeRecord}.pdf";

		return File(pdfBytes, "application/pdf", fileName);
	}

	/// <summary>
	/// Export time records as Excel
	/// </summary>
	[HttpPost("excel")]
	public IActionResult ExportExcel([FromBody] TimeRecordFilterRequest filterRequest)
	{
		SetLocalizationFromRequest(filterRequest);

		var workers = filterRequest.Workers ?? new List<string>();
		var hasWorkers = workers.Count > 0 && !string.IsNullOrEmpty(workers.FirstOrDefault());

		var validatedWorkers = ValidateAndFilterWorkers(filterRequest);
		if (validatedWorkers == null || !validatedWorkers.Any())
		{
			return BadRequest("No valid workers found");
		}

		filterRequest.Workers = validatedWorkers;

		var worker = GetWorkerCode();
		var timeAttendances = _tPACalendarManager.GetTimeAttendance(filterRequest, worker, User.Id())
			.ToResponseModels().Select(ToExportTimeRecord).ToList();
		var plannedTimeRecords = _tPACalendarManager.GetPlannedRecords(filterRequest, worker, User.Id())
			.ToResponseModels().Select(ToExportTimeRecord).ToList();

		var companyInfo = GetCompanyInfo();
		var userDisplayName = GetUserDisplayName();

		var exportFilter = ToExportFilter(filterRequest);
		// The exported filter lists the codes exactly as sent, or an empty list when none were
		// chosen, while the data rows above were fetched with the validated list.
		exportFilter.Workers = hasWorkers ? workers : new List<string>();

		var excelRequest = new SELTATIX.Exports.Models.WorkHoursExcelExportRequest
		{
			FilterRequest = exportFilter,
			TimeAttendances = timeAttendances,
			PlannedTimeRecords = plannedTimeRecords,
			CompanyInfo = companyInfo,
			UserDisplayName = userDisplayName
		};

		var excelBytes = _workHoursExcelExportService.GenerateExcel(excelRequest);

		// This falls back to a fixed name when the localizer returns null for this key.
		var fileName = LanreVex_Data.Localizations.Localizer.Loc.WorkingTimeRecords ?? "WorkingTimeRecords";
		// FileNameStar emits the encoded filename* form, so a localized name with non-ASCII
		// characters keeps its characters. The header is set by hand because File is called here
		// without a download name.
		var contentDisposition = new ContentDispositionHeaderValue("attachment") { FileNameStar = $"{fileName}.xlsx" };
		Response.Headers["Content-Disposition"] = contentDisposition.ToString();
		return File(excelBytes, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
	}

	/// <summary>
	/// Export salary import as Excel
	/// </summary>
	[HttpPost("salary-import")]
	public IActionResult ExportSalaryImport([FromBody] TimeRecordFilterRequest filterRequest)
	{
		SetLocalizationFromRequest(filterRequest);

		var worker = GetWorkerCode();

		// Rows come straight from the person-calendar manager, with the request passed unchanged,
		// and are mapped one to one into the export model.
		var reports = _tHrPrsnCalendarManager.GetSalaryImportReports(filterRequest, worker, User.Id())
			.Select(ToExportSalaryReport).ToList();

		var excelRequest = new SELTATIX.Exports.Models.TimeAttendanceExcelExportRequest
		{
			FilterRequest = ToExportFilter(filterRequest),
			SalaryImportReports = reports
		};

		var excelBytes = _timeAttendanceExcelExportService.GenerateExcel(excelRequest);

		var fileName = LanreVex_Data.Localizations.Localizer.Loc.SalaryImportExcelFileName ?? "SalaryImport";
		var contentDisposition = new ContentDispositionHeaderValue("attachment") { FileNameStar = $"{fileName}.xlsx" };
		Response.Headers["Content-Disposition"] = contentDisposition.ToString();
		return File(excelBytes, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
	}

	/// <summary>
	/// This resolves the caller's worker code from the user id in the claims; the managers receive
	/// it together with that user id.
	/// </summary>
	private string GetWorkerCode()
	{
		var userId = User.Id();
		return _thrPrsnManager.GetWorkerCodeByUserId(userId);
	}

	private void SetLocalizationFromRequest(TimeRecordFilterRequest filterRequest)
	{
		// Each setting is applied only when present and parseable; an unknown value is ignored and
		// the localizer keeps its previous state.
		if (!string.IsNullOrEmpty(filterRequest.Localization) && Localization.TryParse(filterRequest.Localization, out Localization.Code localization))
		{
			LanreVex_Data.Localizations.Localizer.Loc.SetLocalization(localization, session: true);
		}
		if (!string.IsNullOrEmpty(filterRequest.Language) && Lang.TryParse(filterRequest.Language, out Lang.Code lang))
		{
			LanreVex_Data.Localizations.Localizer.Loc.SetLanguage(lang, session: true);
		}
	}

	private List<string> ValidateAndFilterWorkers(TimeRecordFilterRequest filterRequest)
	{
		var requestedWorkers = filterRequest.Workers ?? new List<string>();
		// The permitted set is the list of worker codes returned by GetFilteredWorkers(null,
		// false).
		var permissionEmployees = _vhrPrsnCalendarAuthoManager
			.GetFilteredWorkers(null, false)
			.Select(s => s.WorkerCode)
			.ToList();

		if (requestedWorkers.Count == 0 || string.IsNullOrEmpty(requestedWorkers.FirstOrDefault()))
		{
			return permissionEmployees;
		}

		// For example, requested ["A","B"] with permitted ["B","C"] gives ["B"]. Order and
		// duplicates follow the request.
		return requestedWorkers.Where(w => permissionEmployees.Contains(w)).ToList();
	}

	private List<SELTATIX.Exports.Models.ExportUserGridSettings> GetGridSettings()
	{
		// A new empty list is returned each time, so the PDF service always receives no grid
		// settings.
		return new List<SELTATIX.Exports.Models.ExportUserGridSettings>();
	}

	private string GetCompanyInfo()
	{
		// Only the first system-parameter row is used; when there is no row or the text is null,
		// the result is an empty string.
		var vpaSysParam = _vpaSysParamManager.Get().FirstOrDefault();
		return vpaSysParam?.AcCompanyPrtTextA ?? string.Empty;
	}

	private string GetUserDisplayName()
	{
		var userId = User.Id();
		var worker = _thrPrsnManager.GetWorkerByUserId(userId);
		// The result is name and surname joined by a single space, or an empty string when no
		// worker matches the user.
		return worker != null ? worker.AcName + " " + worker.AcSurname : string.Empty;
	}

	private List<string> GetWorkerNames(List<string> workerCodes)
	{
		var names = new List<string>();

		foreach (var workerCode in workerCodes)
		{
			// Output stays aligned with the input codes. For example, ["A","X"] where only A is
			// found gives ["Ann Lee","X"], because the code itself stands in for a missing person.
			var worker = _thrPrsnManager.GetByWorker(workerCode).FirstOrDefault();
			if (worker != null)
			{
				names.Add($"{worker.AcName} {worker.AcSurname}");
			}
			else
			{
				names.Add(workerCode);
			}
		}

		return names;
	}

	private string GetBasePath()
	{
		// The host's content root is handed to the PDF service as BasePath.
		return _hostEnvironment.ContentRootPath;
	}

	private SELTATIX.Exports.Models.ExportFilterRequest ToExportFilter(TimeRecordFilterRequest filter)
	{
		// Fields are copied one to one, so the filter carries whatever Workers list the caller set
		// beforehand.
		return new SELTATIX.Exports.Models.ExportFilterRequest
		{
			Workers = filter.Workers,
			DateStart = filter.DateStart,
			DateEnd = filter.DateEnd,
			WorkObligations = filter.WorkObligations,
			Departments = filter.Departments,
			CostDrivers = filter.CostDrivers,
			IsAttendanceReport = filter.IsAttendanceReport
		};
	}
	/// <summary>
	/// Map TimeRecordResponse to SELTATIX.Exports ExportTimeRecordResponse.
	/// </summary>
	private SELTATIX.Exports.Models.ExportTimeRecordResponse ToExportTimeRecord(TimeRecordResponse record)
	{
		// This is a field-for-field copy with no conversion; minute values and flags pass through
		// unchanged.
		return new SELTATIX.Exports.Models.ExportTimeRecordResponse
		{
			Worker = record.Worker,
			DateStart = record.DateStart,
			DateEnd = record.DateEnd,
			TypeCode = record.TypeCode,
			TypeName = record.TypeName,
			ActualTimeMin = record.ActualTimeMin,
			ConsideredTimeMin = record.ConsideredTimeMin,
			CalendarDept = record.CalendarDept,
			CostDrv = record.CostDrv,
			Note = record.Note,
			FirstName = record.FirstName,
			LastName = record.LastName,
			WorkerDept = record.WorkerDept,
			PlannedForDayTimeMin = record.PlannedForDayTimeMin,
			IsAbsence = record.IsAbsence,
			CurrentStatusName = record.CurrentStatusName,
			CalendarId = record.CalendarId,
		};
	}

	/// <summary>
	/// Map SalaryImportReport to SELTATIX.Exports ExportSalaryImportReport.
	/// </summary>
	private SELTATIX.Exports.Models.ExportSalaryImportReport ToExportSalaryReport(SalaryImportReport report)
	{
		return new SELTATIX.Exports.Models.ExportSalaryImportReport
		{
			AcWorker = report.AcWorker,
			AcJob = report.AcJob,
			AcDept = report.AcDept,
			acCostDrv = report.acCostDrv,
			acET = report.acET,
			Hours = report.Hours,
			Days = report.Days
		};
	}
}
