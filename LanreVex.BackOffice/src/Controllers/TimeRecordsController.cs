/*
 * MVC controller for the time-record screen that turns browser requests into calls on the
 * time-record, report, Excel, grid, calendar-entry-type and Pantheon API services, then returns
 * their results as JSON, partial views, PDF or spreadsheet bytes. Most actions pass their input
 * straight through. Before writing records or absences, NewRecordSelectAllOption expands or trims
 * the requested worker list to the workers the caller may write for, using one permission for the
 * caller's own code and another for everyone else. PrintPDF runs ValidatePrintPermissions first,
 * which rejects GET requests and trims the filter's workers in the same way before the report is
 * built.
 */
using AutoMapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using Permissions = LanreVex.WebApi.Contracts.Enums.Permissions;
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Net.Mime;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1000000574", ExampleHelpId = "1000003267")]
    [SiteVideoHelp(VideoHelpId = "11372")]
    [RedirectAuthorize(Roles = "HRKEDELAVCIDELCASPLAN," +
                               "HRKEDELAVCIDELCASDEJ," +
                               "HRKEDELAVCIDOPUSTPODATKI," +
                               "HRKEDELAVCIDOPUSTPREGLED," +
                               "HRKEDELAVCIDOPUSTPODATKIBRISI," +
                               "HRKEDELAVCIZAHTEVKI," +
                               "HRKEDLVCZAHTEVKI," +
                               "HRKEDLVCDELCASPLAN," +
                               "HRKEDLVCDELCASDEJ," +
                               "HRKEDLVCDOPUSTPODATKI," +
                               "HRKEDLVCDOPUSTPREGLED," +
                               "HRKEDLVCDOPUSTPODATKIBRISI",
                       Granules = "GR_WR")]
    public class TimeRecordsController : SeltatixController
    {
        /// <summary>
        /// Loads, saves, copies, deletes and checks time records, absences and lookup lists; most
        /// actions delegate here.
        /// </summary>
        private readonly ITimeRecordService _timeRecordService;
        /// <summary>
        /// Renders the filtered time records as PDF bytes for PrintPDF.
        /// </summary>
        private readonly ITimeRecordReportService _timeRecordReportService;
        private readonly IWorkHoursExcelService _workHoursExcelService;
        /// <summary>
        /// Persists grid layout settings sent by the client.
        /// </summary>
        private readonly ITableGridService _tableGridService;

        /// <summary>
        /// Reads absence workflow task variables from the Pantheon web API.
        /// </summary>
        private readonly IPantheonApiTaskClient _pantheonApiTaskClient;

        /// <summary>
        /// Supplies the work-plan settings returned by GetSettingsWorkPlan.
        /// </summary>
        private readonly ICalendarEntryTypeGroupService _calEntryTypeGroupService;

        public TimeRecordsController(IAuthInfo authInfo,
                                     ITimeRecordService timeRecordService,
                                     ITimeRecordReportService timeRecordReportService,
                                     IWorkHoursExcelService workHoursExcelService,
                                     ITableGridService tableGridService,
                                     IPantheonApiTaskClient pantheonApiTaskClient,
                                     ICalendarEntryTypeGroupService calEntryTypeGroupService)
            : base(authInfo)
        {
            _timeRecordService = timeRecordService;
            _timeRecordReportService = timeRecordReportService;
            _workHoursExcelService = workHoursExcelService;
            _tableGridService = tableGridService;
            _pantheonApiTaskClient = pantheonApiTaskClient;
            _calEntryTypeGroupService = calEntryTypeGroupService;
        }
        /// <summary>
        /// Sends a permanent redirect, which browsers may cache, to the URL the helper builds from
        /// the workflow and task keys.
        /// </summary>
        public async Task<ActionResult> Index(string WFInstanceKey, int? taskInstanceKey)
        {
            return RedirectPermanent(SeltatixUiRedirectHelper.TimeRecords(WFInstanceKey, taskInstanceKey));
        }

        /// <summary>
        /// Returns the _Records partial view so the client can refresh the record list for the
        /// posted filter.
        /// </summary>
        public async Task<PartialViewResult> Records(TimeRecordFilterRequest filterModel)
        {
            TimeRecordViewModel model = await _timeRecordService.GetAsync(filterModel);

            return PartialView("_Records", model);
        }

        [HttpPost]
        public async Task<JsonResult> AddNewRecord(string setOf, bool isOverwrite)
        {
            // The new record carries only its type and the overwrite flag, which becomes
            // SaveManualRecord; Save fills in and returns the rest.
            TimeRecord record = await _timeRecordService.Save(new TimeRecord() { Type = setOf, SaveManualRecord = isOverwrite });
            return Json(record, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Validation order is the date range, then the worker list, then the save; a failed check
        /// returns before anything is stored.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> EnterNewRecord(TimeRecord timerecord)
        {
            StatusResponse statusResponse = new StatusResponse();

            // The range is only compared when both ends are set, so an open-ended record passes
            // this check.
            if (timerecord.DateStart != null && timerecord.DateEnd != null)
            {
                if (timerecord.DateStart > timerecord.DateEnd)
                {
                    statusResponse.Status = false;
                    // The message depends on whether both ends fall on one calendar day: 10:00 to
                    // 09:00 on the same day gives the start-time message, while 2 March to 1 March
                    // gives the date message.
                    statusResponse.Message = timerecord.DateStart.Value.Date == timerecord.DateEnd.Value.Date ? Localizer.Loc.StartTimeMustBeGreaterThenEndTime : Localizer.Loc.DateStartGreaterThanDateEnd;
                    // The response is serialized to a string first and that string is wrapped
                    // again by Json, so the client receives a JSON string holding JSON.
                    return Json(JsonConvert.SerializeObject(statusResponse), JsonRequestBehavior.AllowGet);
                }
            }
                       
            // Own writes need HRKEDLVCDELCASDEJ and writes for others need HRKEDELAVCIDELCASDEJ;
            // the call may rewrite timerecord.Workers before it is saved.
            bool canInsertOthers = await NewRecordSelectAllOption(timerecord, _authInfo.CanUpdate(Permissions.HRKEDLVCDELCASDEJ), _authInfo.CanUpdate(Permissions.HRKEDELAVCIDELCASDEJ));
            if (!canInsertOthers)
            {
                // MVC turns a null result into an empty response, so the client gets no body when
                // no worker is allowed.
                return null;
            }

            statusResponse = await _timeRecordService.AddNewRecord(timerecord);
            return Json(JsonConvert.SerializeObject(statusResponse), JsonRequestBehavior.AllowGet);
        } 

        [HttpPost]
        public async Task<ActionResult> OverlapCheck(TimeRecord timerecord)
        {
            List<TimeRecordResponse> overlapingRecords = await _timeRecordService.OverlapCheck(timerecord);

            return Json(overlapingRecords, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> OverlapCheckStopwatch(TimeRecord timerecord)
        {
            // The check window runs from now to the last second of today, for example 14:05:00 to
            // 23:59:59, which is the span a stopwatch record started now can reach.
            timerecord.DateStart = DateTime.Now;
            timerecord.DateEnd = DateTime.Today.AddDays(1).AddSeconds(-1);
            // Any workers sent by the client are replaced, so only the current employee's records
            // are checked.
            timerecord.Workers = new List<string>() { _authInfo.EmployeeId() };
            var overlapingRecords = await _timeRecordService.OverlapCheck(timerecord);
            return Json(overlapingRecords, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> EnterNewAbsence(TimeRecord timerecord)
        {
            var status = new StatusResponse();
            // True only when both dates are set; the range check below is skipped otherwise.
            var saveManiRecord = timerecord.DateStart.HasValue && timerecord.DateEnd.HasValue;

            // The department or cost-driver check runs only when one of them is given, and it
            // needs Workers to be non-null.
            if (!string.IsNullOrEmpty(timerecord.Department) || !string.IsNullOrEmpty(timerecord.CostDrv))
            {
                bool isMatch = await _timeRecordService.AbsenceControlsForWorkers(timerecord.Workers.ToList(), timerecord.Department, timerecord.CostDrv);

                if (!isMatch)
                {
                    status.Status = false;
                    status.Message = Localizer.Loc.CreateNewRecordsError;
                    return Json(JsonConvert.SerializeObject(status), JsonRequestBehavior.AllowGet);
                }
            }

            if (saveManiRecord && timerecord.DateStart > timerecord.DateEnd)
            {
                status.Status = false;
                status.Message = timerecord.DateStart.Value.Date == timerecord.DateEnd.Value.Date ? Localizer.Loc.StartTimeMustBeGreaterThenEndTime : Localizer.Loc.DateStartGreaterThanDateEnd;
                return Json(JsonConvert.SerializeObject(status), JsonRequestBehavior.AllowGet);
            }
                   
            // Absences use the DOPUSTPREGLED pair of permissions, own and others, rather than the
            // ones used for time records.
            bool canInsertOthers = await NewRecordSelectAllOption(timerecord, _authInfo.CanUpdate(Permissions.HRKEDLVCDOPUSTPREGLED), _authInfo.CanUpdate(Permissions.HRKEDELAVCIDOPUSTPREGLED));
            if (!canInsertOthers)
            {
                return null;
            }

            var insertedid = await _timeRecordService.AddNewAbsence(timerecord);
            // The inserted id is returned as a string, or null when the service returns none.
            return Json(insertedid?.ToString(), JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetAbsenceTaskVariables(int workflowInstanceKey)
        {
            // The call is made with the current user's Pantheon web API token, and the response is
            // mapped to the contract type by AutoMapper.
            var response = await _pantheonApiTaskClient.GetAbsenceTaskVariablesAsync(CurrentUser.PantheonWebApiToken,
                                                                                     workflowInstanceKey);
            return Json(Mapper.Map<AbsenceTaskVariablesResponse>(response), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> SubmitAbsencePAASForm(AbsenceForm absenceForm, int jobId)
        {
            var insertedAbsenceId = await _timeRecordService.SubmitAbsencePAASForm(absenceForm, jobId);
            return Json(insertedAbsenceId?.ToString(), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> SubmitVacationPAASForm(string dialogResponse, string dialogChecksum)
        {
            // The dialog response and its checksum are passed to the service unchanged.
            var insertedAbsenceId = await _timeRecordService.SubmitVacationPAASForm(dialogResponse, dialogChecksum);
            return Json(insertedAbsenceId?.ToString(), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> CloseWFTaskInstanceForm(int taskInstanceKey)
        {
            var res = await _timeRecordService.CloseWFTaskInstanceForm(taskInstanceKey);
            return Json(res?.ToString(), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> StopRecording()
        {
            StatusResponse result = await _timeRecordService.StopRecord();

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> Edit(TimeRecord timeRecord)
        {
            TimeRecord record = await _timeRecordService.Save(timeRecord);
            return Json(record, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Json is called without AllowGet, so MVC refuses to return this result to a GET request;
        /// the same holds for Delete and SaveOrder.
        /// </summary>
        public async Task<JsonResult> Copy(int anQid)
        {
            await _timeRecordService.Copy(anQid);
            // Returns the source id, not the id of the copy.
            return Json(anQid);
        }

        public async Task<ActionResult> PrintPDF(TimeRecordFilterRequest filterModel)
        {
            // A non-null result means the request was stopped and that result is returned in place
            // of the PDF; the check may also trim filterModel.Workers.
            ActionResult errorResult = ValidatePrintPermissions(filterModel);
            if (errorResult != null)
            {
                return errorResult;
            }

            byte[] file = await _timeRecordReportService.GetBytes(filterModel);
            var fileName = (filterModel.IsAttendanceReport ? Localizer.Loc.Attendance : Localizer.Loc.TimeRecord) + ".pdf";

            // Inline disposition asks the browser to show the PDF rather than save it, under the
            // localized attendance or time-record file name.
            var contentDisposition = new System.Net.Mime.ContentDisposition
            {
                FileName = fileName,
                Inline = true,
            };
            Response.Headers.Add("Content-Disposition", contentDisposition.ToString());
            return new FileContentResult(file, "application/pdf");
        }

        public async Task<JsonResult> Delete(int anQid)
        {
            await _timeRecordService.Delete(anQid);
            return Json(anQid);
        }

        public async Task<ActionResult> DeleteRecord(TimeRecord model)
        {
            // On failure the false flag is returned as JSON; on success the client is redirected
            // to Records, which then runs with an empty filter.
            var isOk = await _timeRecordService.DeleteRecord(model);

            if (!isOk)
            {
                return Json(isOk, JsonRequestBehavior.AllowGet);
            }

            return RedirectToAction("Records");
        }

        [HttpPost]
        public async Task<JsonResult> SaveOrder(List<CalendarEntryTypeButton> buttons)
        {
            var success = await _timeRecordService.SaveOrder(buttons);
            return Json(success);
        }

        [HttpPost]
        public async Task<JsonResult> SetGridSettings(TableData tableData)
        {
            // Returns whatever the grid service reports after saving the table settings.
            var response = await _tableGridService.SaveTable(tableData);

            return Json(response);
        }

        [HttpGet]
        public async Task<JsonResult> GetSettingsWorkPlan()
        {
            var settings = await _calEntryTypeGroupService.GetParams();

            return Json(settings, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetWorkPlans()
        {
            var result = await _timeRecordService.GetWorkPlans();

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<string> CostDriverDropDownValues(string searchTerm = "")
        {
            // The three lookups return a Newtonsoft-serialized string rather than a JsonResult, so
            // the body is the raw JSON text.
            var costDrivers = await _timeRecordService.CostDriverDropdownValues(searchTerm);
            return JsonConvert.SerializeObject(costDrivers);
        }

        [HttpGet]
        public async Task<string> DepartmentDropDownValues(string searchTerm = "")
        {
            var department = await _timeRecordService.DepartmentDropDownValues(searchTerm);
            return JsonConvert.SerializeObject(department);
        }

        [HttpGet]
        public async Task<string> EmployeeDropDownValues(string searchTerm = "")
        {
            var employees = await _timeRecordService.EmployeeDropDownValues(searchTerm);
            return JsonConvert.SerializeObject(employees);
        }

        /// <summary>
        /// Writes the spreadsheet straight to the response: Clear drops anything already buffered
        /// and End stops further output, so nothing is returned through MVC.
        /// </summary>
        public async Task ExcelExportWorkingHours(TimeRecordFilterRequest filterModel)
        {
            var excelByteResult = await _workHoursExcelService.ExportToExcel(filterModel);
            Response.Clear();
            Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
            // The localized file name goes into the header unquoted.
            Response.AddHeader("content-disposition", $"attachment; filename={Localizer.Loc.WorkingTimeRecords}.xlsx");
            Response.BinaryWrite(excelByteResult);
            Response.End();
        }

        public async Task<string> EmployeesLookup(string searchTerm = "")
        {
            var workers = await _timeRecordService.FindEmployees(searchTerm);

            // && binds tighter than ||, so a worker is kept if it is the caller and they may
            // select HRKEDLVCDELCASDEJ, or if it is someone else and they may select
            // HRKEDELAVCIDELCASDEJ. Each entry's text is code, surname, name, job and department
            // joined by " | ", with null or empty parts left blank, for example "0042 |  | name |
            // job | dept".
            return JsonConvert.SerializeObject(workers.Where(e => _authInfo.WorkerCode() == e.AcWorker && _authInfo.CanSelect(Permissions.HRKEDLVCDELCASDEJ) || _authInfo.WorkerCode() != e.AcWorker && _authInfo.CanSelect(Permissions.HRKEDELAVCIDELCASDEJ)).Select(x => new
            {
                id = x.AcWorker,
                text = $"{x.AcWorker} | {(string.IsNullOrEmpty(x.AcSurname) ? "" : x.AcSurname)} | {(string.IsNullOrEmpty(x.AcName) ? "" : x.AcName)} | {(string.IsNullOrEmpty(x.AcJob) ? "" : x.AcJob)} | {(string.IsNullOrEmpty(x.AcDept) ? "" : x.AcDept)}"
            }));
        }

        /// <summary>
        /// Rewrites timerecord.Workers to the workers the caller may write for and returns false
        /// when none remain. A list holding exactly one null or empty entry means all workers: with
        /// both permissions every employee is taken, with only the others permission everyone but
        /// the caller, and with only the own permission the caller alone. Workers must not be null,
        /// because Count is called on it.
        /// </summary>
        private async Task<bool> NewRecordSelectAllOption(TimeRecord timerecord, bool hasOwnWritePermission, bool hasOthersWritePermission)
        {
            var currentWorkerCode = _authInfo.WorkerCode();

            if (timerecord.Workers.Count() == 1 && string.IsNullOrEmpty(timerecord.Workers.FirstOrDefault()))
            {
                if (hasOwnWritePermission && hasOthersWritePermission)
                {
                    // An empty search term is used to fetch the full employee list.
                    var employees = await _timeRecordService.FindEmployees("");
                    timerecord.Workers = employees.Select(x => x.AcWorker).ToList();
                }
                else if (hasOthersWritePermission)
                {
                    var otherEmployees = (await _timeRecordService.FindEmployees("")).Where(x => x.AcWorker != currentWorkerCode);
                    timerecord.Workers = otherEmployees.Select(x => x.AcWorker).ToList();
                }
                else if (hasOwnWritePermission)
                {
                    timerecord.Workers = new List<string> { currentWorkerCode };
                }
                else 
                {
                    return false;
                }
            }
            else
            {
                // An explicit list is trimmed instead of expanded. With caller W1 and the list
                // [W1, W2], the own permission alone leaves [W1], the others permission alone
                // leaves [W2], and neither leaves an empty list, so the method returns false.
                timerecord.Workers = timerecord.Workers.Where(w => hasOthersWritePermission && w != currentWorkerCode || hasOwnWritePermission && w == currentWorkerCode).ToList();

                if (!timerecord.Workers.Any())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns null to let the print go ahead, or the view or redirect to show instead; it also
        /// trims filterModel.Workers, which the report service then sees.
        /// </summary>
        private ActionResult ValidatePrintPermissions(TimeRecordFilterRequest filterModel)
        {
            // A GET that arrives from the login page is sent to Index; any other GET falls through
            // to the content-expired view, so only non-GET requests reach the permission checks.
            if (HttpContext.Request.HttpMethod == "GET" && HttpContext.Request.UrlReferrer != null && HttpContext.Request.UrlReferrer.LocalPath.Contains("/LogIn"))
            {
                return RedirectToAction("Index");
            }

            if (HttpContext.Request.HttpMethod == "GET")
            {
                return View("~/Views/Account/ContentExpired.cshtml");
            }

            var canAccessOwnData = _authInfo.TimeRecordsAccessOwn();
            var canAccessOtherData = _authInfo.TimeRecordsAccessOthers();
            var currentWorkerCode = _authInfo.WorkerCode();
            // Asking only for one's own records without own access fails at once, and ViewBag
            // names the own permission for the no-permissions page.
            if (filterModel.Workers.Count == 1 && filterModel.Workers[0] == currentWorkerCode && !canAccessOwnData)
            {
                ViewBag.Permissions = Permissions.HRKEDLVCDELCASDEJ;
                return View("~/Views/Account/NoPermissions.cshtml");
            }

            // Keeps others only with others access and the caller only with own access, the same
            // rule used for writes.
            filterModel.Workers = filterModel.Workers.Where(w => canAccessOtherData && w != currentWorkerCode || canAccessOwnData && w == currentWorkerCode).ToList();

            // An empty result fails only without others access; with others access an empty list
            // is passed on to the report.
            if (filterModel.Workers.Count == 0 && !canAccessOtherData)
            {
                ViewBag.Permissions = Permissions.HRKEDELAVCIDELCASDEJ;
                return View("~/Views/Account/NoPermissions.cshtml");
            }

            return null;
        }
    }
}
