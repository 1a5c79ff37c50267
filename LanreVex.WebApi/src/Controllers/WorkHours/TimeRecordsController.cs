/*
 * Serves the time-records HTTP API: it reads and writes a worker's calendar time entries, absence
 * and approval requests, and the lookup lists the time-records screen uses. Storage work goes to
 * the injected managers, and workflow calls go to the WF API clients. Most actions find the worker
 * from the signed-in user's claims through GetWorkerCode. Manager changes are committed by
 * _unitOfWork.Save(), which the data-changing actions call after their manager calls. Absence and
 * approval requests fill an XML form, store it as a user template under a new GUID name, and pass
 * that name to the workflow service.
 */
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Authorization;
using LanreVex.WebApi.Helpers;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using System;
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Tables;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using System.Security.Claims;
using LanreVex.WFApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WFClient.Interfaces;
using System.Xml.Linq;
using System.Net.Http;
using LanreVex.WebApi.Contracts.WorkHours;

namespace LanreVex.WebApi.Controllers.WorkHours
{
    /// <summary>
    /// Routes every action under api/v1/time-records. [ApiController] binds complex parameters from
    /// the body unless told otherwise, which is why the filter parameters carry [FromQuery].
    /// </summary>
    [Route("api/v1/time-records")]
    [ApiController]
    public class TimeRecordsController : ControllerBase
    {
        /// <summary>
        /// Calendar type key passed to the entry type lookups in GetCalendarEntryType and
        /// GetTimeRecordsDropdownData.
        /// </summary>
        private const string DefaultCalendarType = "6";
        /// <summary>
        /// Settings snapshot taken once in the constructor; its LogPaas value is passed along when
        /// absence request traffic is logged.
        /// </summary>
        private readonly AppSettings _appSettings;
        private readonly IDepartmentManager _departmentManager;
        private readonly ITPASetCalendarEntryTypeManager _tPASetCalendarEntryTypeManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly ITPaUserCalendarSettManager _tpaUserCalendarSettManager;
        private readonly ITPwGridSettingsManager _tPwGridSettingsManager;
        private readonly ITHrCalendarLeaderApprManager _tHrCalendarLeaderApprManager;
        /// <summary>
        /// Commits staged changes. AddNewAbsence and AddCalendarRequest also call Save between
        /// steps, so the stored template is committed before its GUID name is handed to the
        /// workflow service.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly IVHrSetPrsnStatusManager _vHrSetPrsnStatusManager;
        private readonly IAuthorizationManager _authorizationManager;
        private readonly ITPaUserPrsnSettingManager _tPaUserPrsnSettingManager;
        private readonly ITPaWorkflowDefinitionManager _tPaWorkflowDefinitionManager;
        private readonly IWFApiTaskClient _WFApiTaskClient;
        private readonly ISessionCache _sessionCache;
        private readonly ITPACalendarManager _tPACalendarManager;
        private readonly IVhrPrsnWorkerGroupManager _vhrPrsnWorkerGroupManager;
        private readonly IWFApiTimerecordClient _wFApiTimerecordClient;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly ITPaLogManager _tPaLogManager;
        private readonly ITPAsysLogEventManager _tPAsysLogEventManager;
        private readonly ITPaSetCalendarManager _setCalendarManager;
        private readonly IvhrPrsnCalendarAuthoManager _vhrPrsnCalendarAuthoManager;
        private readonly ITHrPrsnSurplusHoursManager _tHrPrsnSurplusHoursManager;
        /// <summary>
        /// All dependencies come from dependency injection; only AppSettings is unwrapped here,
        /// through IOptions.Value.
        /// </summary>
        public TimeRecordsController(IOptions<AppSettings> appSettings,
            IDepartmentManager departmentManager,
            ITPASetCalendarEntryTypeManager tPASetCalendarEntryTypeManager,
            IThrPrsnManager thrPrsnManager,
            ITPaUserCalendarSettManager tPaUserCalendarSettManager,
            ITPwGridSettingsManager tPwGridSettingsManager,
            ITHrCalendarLeaderApprManager tHrCalendarLeaderApprManager,
            IMapper mapper,
            IUnitOfWork unitOfWork,
            IvhrPrsnManager ivhrPrsnManager,
            IVHrSetPrsnStatusManager vHrSetPrsnStatusManager,
            IAuthorizationManager authorizationManager,
            ITPaUserPrsnSettingManager tPaUserPrsnSettingManager,
            ITPaWorkflowDefinitionManager tPaWorkflowDefinitionManager,
            IWFApiTaskClient wFApiTaskClient,
            ISessionCache sessionCache,
            ITPACalendarManager tPACalendarManager,
            IVhrPrsnWorkerGroupManager vhrPrsnWorkerGroupManager,
            IWFApiTimerecordClient wFApiTimerecordClient,
            ITPaUserTemplateManager tPaUserTemplateManager,
            ITPaLogManager tPaLogManager,
            ITPaSetCalendarManager setCalendarManager,
            ITPAsysLogEventManager tPAsysLogEventManager,
            IvhrPrsnCalendarAuthoManager vhrPrsnCalendarAuthoManager,
            ITHrPrsnSurplusHoursManager tHrPrsnSurplusHoursManager
            )
        {
            _appSettings = appSettings.Value;
            _departmentManager = departmentManager;
            _tPASetCalendarEntryTypeManager = tPASetCalendarEntryTypeManager;
            _thrPrsnManager = thrPrsnManager;
            _tpaUserCalendarSettManager = tPaUserCalendarSettManager;
            _tPwGridSettingsManager = tPwGridSettingsManager;
            _tHrCalendarLeaderApprManager = tHrCalendarLeaderApprManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _vhrPrsnManager = ivhrPrsnManager;
            _vHrSetPrsnStatusManager = vHrSetPrsnStatusManager;
            _authorizationManager = authorizationManager;
            _tPaUserPrsnSettingManager = tPaUserPrsnSettingManager;
            _tPaWorkflowDefinitionManager = tPaWorkflowDefinitionManager;
            _WFApiTaskClient = wFApiTaskClient;
            _sessionCache = sessionCache;
            _tPACalendarManager = tPACalendarManager;
            _vhrPrsnWorkerGroupManager = vhrPrsnWorkerGroupManager;
            _wFApiTimerecordClient = wFApiTimerecordClient;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _tPaLogManager = tPaLogManager;
            _tPAsysLogEventManager = tPAsysLogEventManager;
            _setCalendarManager = setCalendarManager;
            _vhrPrsnCalendarAuthoManager = vhrPrsnCalendarAuthoManager;
            _tHrPrsnSurplusHoursManager = tHrPrsnSurplusHoursManager;
        }

        /// <summary>
        /// Builds everything the time-records screen shows in one response. When
        /// IsWorkerFromAttendence is set, the worker is the first requested worker. Otherwise it is
        /// the signed-in user's worker code, with null turned into an empty string. Records are
        /// queried only when that worker is not null or at least one worker was requested.
        /// </summary>
        [HttpGet]
        public ActionResult<TimeRecordAllData> Get([FromQuery] TimeRecordFilterRequest request)
        {
            string worker = string.Empty;
            if (request.IsWorkerFromAttendence)
            {
                // FirstOrDefault yields null when Workers is empty.
                worker = request.Workers.FirstOrDefault();
            }
            else
            {
                worker = GetWorkerCode();
                // With the empty string, the null checks below still pass for a user without a
                // worker code.
                worker = worker ?? string.Empty;
            }

            List<TimeRecordResponse> timeRecords = new List<TimeRecordResponse>();
            List<TimeRecordResponse> plannedTimeRecords = new List<TimeRecordResponse>();
            // Entry types, totals, grid settings, the user's employee record, leaders and filter
            // lists are loaded whether or not records are fetched.
            var entryTypes = GetCalendarEntryType();
            TimeRecordTotal timeRecordTotalResponse = GetPayrollWorkHours(request);
            TableData tableData = GetTableData("TimeRecordsGrid");
            var employee = GetEmployeeById(UserClaimsHelper.Id(User));
            // Leaders are looked up for the signed-in user's own worker; a null employee passes a
            // null worker code.
            var leaders = GetLeadersFromLastActiveJob(employee?.Worker);

            var filterData = GetFilterData();
            if (worker != null)
            {
                // Runs before GetTimeRecords, so entries left open on earlier days are already
                // closed and split into daily entries when records are read.
                SetRecordForMultipleDays(worker);
            }

            if ((worker != null) || (request.Workers.Count() > 0))
            {
                // The manager returns actual and planned entries together; each list is mapped to
                // response models separately.
                TimeRecordsModel timeRecordModel = _tPACalendarManager.GetTimeRecords(request, worker, UserClaimsHelper.Id(User));
                timeRecords = timeRecordModel.TimeRecords.ToResponseModels().ToList();
                plannedTimeRecords = timeRecordModel.PlannedTimeRecords.ToPlannedResponseModels().ToList();
                // Planned entries are narrowed only when a department filter is set; see
                // HandlePlannedRecordsFiltering.
                plannedTimeRecords = HandlePlannedRecordsFiltering(plannedTimeRecords, timeRecords, request);
            }

            return new TimeRecordAllData
            {
                EntryTypes = entryTypes,
                FilterData = filterData,
                FooterData = timeRecordTotalResponse,
                GridSettings = tableData,
                Leaders = leaders,
                TimeRecords = timeRecords,
                PlannedTimeRecords = plannedTimeRecords,
                Worker = employee
            };
        }

        /// <summary>
        /// Attendance entries for the filter, scoped by the signed-in user's worker code and user
        /// id and materialised with ToList.
        /// </summary>
        [HttpGet("time-attendance")]
        public ActionResult<IEnumerable<TimeRecordResponse>> GetAttendance([FromQuery] TimeRecordFilterRequest request)
        {
            var timeAttendance = _tPACalendarManager.GetTimeAttendance(request, GetWorkerCode(), UserClaimsHelper.Id(User)).ToResponseModels();
            return timeAttendance.ToList();
        }

        /// <summary>
        /// Same scoping as GetAttendance, but returns the planned entries.
        /// </summary>
        [HttpGet("planned-records")]
        public ActionResult<IEnumerable<TimeRecordResponse>> GetPlannedRecords([FromQuery] TimeRecordFilterRequest request)
        {
            var timeRecords = _tPACalendarManager.GetPlannedRecords(request, GetWorkerCode(), UserClaimsHelper.Id(User)).ToResponseModels();
            return timeRecords.ToList();
        }

        /// <summary>
        /// Returns attendance rows together with the open records for the same filter. The
        /// open-record query receives only the filter, not the worker code or user id.
        /// </summary>
        [HttpGet("time-attendances-view")]
        public ActionResult<TimeAttendanceViewResponse> GetAttendances([FromQuery] TimeRecordFilterRequest request)
        {
            var timeAttendances = _mapper.Map<List<TimeAttendanceResponse>>(_tPACalendarManager.GetTimeAttendances(request, GetWorkerCode(), UserClaimsHelper.Id(User)));
            var records = _mapper.Map<List<TimeRecord>>(_tPACalendarManager.GetOpenRecordsForAttendances(request));
            return new TimeAttendanceViewResponse
            {
                Records = records,
                TimeAttendances = timeAttendances
            };
        }

        /// <summary>
        /// Lists the WorkPlan value of each calendar that has one. Null or empty values are
        /// dropped, and repeated values are kept.
        /// </summary>
        [HttpGet("get-workplans")]
        public IEnumerable<string?> GetWorkPlans()
        {
            return _setCalendarManager.GetCalendars().Where(x => !string.IsNullOrEmpty(x.WorkPlan)).Select(x => x.WorkPlan);
        }

        /// <summary>
        /// Saves one entry for the signed-in user's worker and returns the saved entry. It returns
        /// null when the time range is inverted, the user has no worker code, the manager returns
        /// null, or any exception is thrown.
        /// </summary>
        [HttpPost]
        public ActionResult<TimeRecord> Post(TimeRecord timeRecord)
        {
            try
            {
                // One timestamp is taken up front, so the open entries closed below end at exactly
                // the moment the new entry starts.
                DateTime manualRecordNow = DateTime.Now;
                string worker = GetWorkerCode();

                // Checked only when DateEnd is set. For example, TimeStart 17:00 with TimeEnd
                // 08:00 returns null without touching data.
                if (timeRecord.DateEnd.HasValue && timeRecord.TimeStart > timeRecord.TimeEnd)
                {
                    return null;
                }

                if (!string.IsNullOrEmpty(worker))
                {
                    if (timeRecord.SaveManualRecord)
                    {
                        // For a manual entry, every entry the overlap check finds between now and
                        // 23:59:59 today (tomorrow's midnight minus one second) is deleted before
                        // saving.
                        List<FHrCalendarOverlapCheck202> overlapRecords = _tPACalendarManager
                                .GetCalendarOverlapCheck(timeRecord.AnQId, worker, DateTime.Now, DateTime.Today.AddDays(1).AddSeconds(-1)).ToList();

                        foreach (FHrCalendarOverlapCheck202 overlapRecord in overlapRecords)
                        {
                            _tPACalendarManager.Delete(overlapRecord.AnQId);
                        }
                    }

                    // AnQId 0 marks a new entry. The worker's open entries are finished at
                    // manualRecordNow, and the new entry's DateStart is overwritten with that same
                    // instant, whatever the client sent.
                    if (timeRecord.AnQId == 0)
                    {
                        _tPACalendarManager.FinishOpenRecords(worker, UserClaimsHelper.Id(User), manualRecordNow);
                        timeRecord.DateStart = manualRecordNow;
                    }

                    var result = _tPACalendarManager.Save(timeRecord, worker, UserClaimsHelper.Id(User));

                    // One Save commits the overlap deletions, the finished entries and the saved
                    // entry together.
                    _unitOfWork.Save();

                    if (result == null)
                    {
                        return null;
                    }

                    return result;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                // Every exception ends here and gives the same null result as the other failure
                // paths.
                return null;
            }
        }

        /// <summary>
        /// Requests an absence form from the workflow service. The absence data is written into the
        /// Absence XML template and stored as a temporary user template under a new GUID name. The
        /// service is called with that name, and the template is removed once the reply arrives.
        /// DateStart and DateEnd must be set, since .Value throws InvalidOperationException on
        /// null.
        /// </summary>
        [HttpPost("add-new-absence")]
        public async Task<ActionResult<AbsencePassResponse>> AddNewAbsence(TimeRecord timerecord)
        {
            // Several workers are sent as one comma-separated string; for example, ["A1", "B2"]
            // becomes "A1,B2".
            string worker = string.Join(",", timerecord.Workers);
            // Time fields get a 14-digit year-to-second timestamp, while the date fields below use
            // the day. month. year form.
            string dateStart = timerecord.DateStart.Value.ToString("yyyyMMddHHmmss");
            string dateEnd = timerecord.DateEnd.Value.ToString("yyyyMMddHHmmss");

            // Each ChangeXML call returns the document the next call builds on, so the result is
            // reassigned every time.
            XDocument xml = XmlHelper.GetXml("Absence");
            xml = XmlHelper.ChangeXML(xml, "dblcDELAVEC", "Text", worker);
            xml = XmlHelper.ChangeXML(xml, "cbTip", "Text", timerecord.Type);
            xml = XmlHelper.ChangeXML(xml, "dOd", "EditValue", timerecord.DateStart.Value.ToString("dd. MM. yyyy"));
            xml = XmlHelper.ChangeXML(xml, "dDo", "EditValue", timerecord.DateEnd.Value.ToString("dd. MM. yyyy"));

            xml = XmlHelper.ChangeXML(xml, "dOdUra", "EditValue", dateStart);
            xml = XmlHelper.ChangeXML(xml, "dOdUra1", "EditValue", dateStart);
            xml = XmlHelper.ChangeXML(xml, "dDoUra", "EditValue", dateEnd);
            xml = XmlHelper.ChangeXML(xml, "dDoUra1", "EditValue", dateEnd);

            // Null optional values are written as empty strings.
            xml = XmlHelper.ChangeXML(xml, "dblcODDELEK", "Text", (timerecord.Department == null) ? string.Empty : timerecord.Department);
            xml = XmlHelper.ChangeXML(xml, "fStrN", "Text", (timerecord.CostDrv == null) ? string.Empty : timerecord.CostDrv);
            xml = XmlHelper.ChangeXML(xml, "mOpomba", "Text", (timerecord.Note == null) ? string.Empty : timerecord.Note);

            // The GUID is both the stored template name and the FormTemplateName given to the
            // service, which ties the request to this template.
            string guid = Guid.NewGuid().ToString();
            // AcValue gets an explicit XML declaration in front, because XDocument.ToString()
            // leaves the declaration out.
            TPaUserTemplate createTemplateModel = new TPaUserTemplate
            {
                AcFormName = "SifForm_NoviDopust",
                AcName = guid,
                AnUserId = UserClaimsHelper.Id(User),
                AcActive = "T",
                AcPublicUse = "F",
                AcDlDefault = "F",
                AcDashBoard = "F",
                AcGraph = "F",
                AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml.ToString()
            };

            // Committed before the service call, so the template row exists when the service is
            // given its name.
            _tPaUserTemplateManager.Create(createTemplateModel);
            _unitOfWork.Save();

            // Request and reply are logged under the same GUID, so the two log entries can be
            // matched.
            _tPaLogManager.InsertLog(guid, "Request sent (TSifForm_NoviDopust)", "SeltatixRQ", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);
            AbsenceRequest request = new AbsenceRequest
            {
                PrintEngine = false,
                PrepareForm = true,
                FormClassName = "TSifForm_NoviDopust",
                ReportKey = "bGenerirajDopust",
                FormTemplateName = guid
            };

            // The WF API call uses connection data built from the user's claims and the session
            // cache.
            string response = await _wFApiTimerecordClient.GetAbsenceResponse(UserClaimsHelper.WFApiData(User, _sessionCache), request);

            _tPaLogManager.InsertLog(guid, "Response received (TSifForm_NoviDopust)", "SeltatixRS", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

            // The removal is committed by the following Save before the reply text is returned.
            _tPaUserTemplateManager.Remove(createTemplateModel);
            _unitOfWork.Save();

            return new AbsencePassResponse { ReponseString = response };
        }

        /// <summary>
        /// Maps the client form to the WF API contract and submits it for the job id from the
        /// route; the service's reply text is passed back unchanged.
        /// </summary>
        [HttpPost("submit-absence-paas/{jobId}/")]
        public async Task<AbsencePassResponse> SubmitAbsencePAASForm(AbsenceForm absenceForm, int jobId)
        {
            WFApi.Contracts.AbsencePAASForm request = _mapper.Map<WFApi.Contracts.AbsencePAASForm>(absenceForm);
            string response = await _wFApiTimerecordClient.SubmitAbsenceForm(UserClaimsHelper.WFApiData(User, _sessionCache), request, jobId);
            return new AbsencePassResponse { ReponseString = response };
        }

        /// <summary>
        /// Passes the dialog response and checksum from the route straight to the WF API and
        /// returns its result as is.
        /// </summary>
        [HttpPost("submit-vacation-paas/{dialogResponse}/{dialogChecksum}")]
        public async Task<object> SubmitVacationPAASForm(string dialogResponse, string dialogChecksum)
        {
            object response = await _wFApiTimerecordClient.SubmitVacationForm(UserClaimsHelper.WFApiData(User, _sessionCache), dialogResponse, dialogChecksum);
            return response;
        }

        /// <summary>
        /// Closes a workflow task by using its last listed status as the action. Statuses are
        /// fetched first, then ChangeTaskStatus runs with the final one. Last() throws
        /// InvalidOperationException if the status list is empty.
        /// </summary>
        [HttpPost("close-wf-form/{taskInstanceKey}")]
        public async Task<object> CloseWFTaskInstanceForm(int taskInstanceKey)
        {
            var taskResponseData = new TaskStatusesResponse();
            taskResponseData = await _WFApiTaskClient.GetTaskStatusesAsync(UserClaimsHelper.WFApiData(User, _sessionCache), new TaskStatusesRequest
            {
                TaskInstanceKey = taskInstanceKey.ToString()
            });

            ChangeTaskStatusResponse response = new ChangeTaskStatusResponse();
            response = await _WFApiTaskClient.ChangeTaskStatus(UserClaimsHelper.WFApiData(User, _sessionCache), new ChangeTaskActionRequest
            {
                TaskId = taskInstanceKey,
                ActionName = taskResponseData.TaskStatuses.Last()
            });

            return response;
        }

        /// <summary>
        /// Adds entries from the posted record. When SaveManualRecord is set, entries that overlap
        /// DateStart to DateEnd for the first listed worker (null if none) are deleted first. One
        /// Save commits the deletions and additions together.
        /// </summary>
        [HttpPost("add-new-record")]
        public ActionResult<StatusResponse> AddNewRecord(TimeRecord timerecord)
        {
            if (timerecord.SaveManualRecord)
            {
                List<FHrCalendarOverlapCheck202> overlapRecords = _tPACalendarManager
                    .GetCalendarOverlapCheck(timerecord.AnQId, timerecord.Workers.FirstOrDefault(), timerecord.DateStart, timerecord.DateEnd).ToList();

                foreach (FHrCalendarOverlapCheck202 overlapRecord in overlapRecords)
                {
                    _tPACalendarManager.Delete(overlapRecord.AnQId);
                }
            }

            _tPACalendarManager.AddNewRecords(timerecord);
            _unitOfWork.Save();

            return StatusResponse.Ok();
        }

        /// <summary>
        /// Read-only preview of what the overlap check in AddNewRecord would delete. ProjectTo
        /// works on a query, so the mapping is applied to the check's query result.
        /// </summary>
        [HttpPost("overlap-check")]
        public ActionResult<List<TimeRecordResponse>> OverlapCheck(TimeRecord timerecord)
        {
            var overlapResponse = _mapper.ProjectTo<TimeRecordResponse>(_tPACalendarManager.GetCalendarOverlapCheck(timerecord.AnQId, timerecord.Workers.FirstOrDefault(), timerecord.DateStart, timerecord.DateEnd)).ToList();
            return overlapResponse;
        }

        /// <summary>
        /// Ends the worker's running entries at the current time. A user without a worker code
        /// still gets Ok, with nothing changed.
        /// </summary>
        [HttpPost("stop-recording")]
        public ActionResult<StatusResponse> StopRecord()
        {
            string worker = GetWorkerCode();
            if (!string.IsNullOrEmpty(worker))
            {
                _tPACalendarManager.FinishOpenRecords(worker, UserClaimsHelper.Id(User), DateTime.Now);
                _unitOfWork.Save();
            }

            return StatusResponse.Ok();
        }

        /// <summary>
        /// Although it is a GET, this copies the entry with the given AnQId and commits the copy.
        /// </summary>
        [HttpGet("copy-record/{anQId}")]
        public ActionResult<StatusResponse> CopyRecord(int anQId)
        {
            _tPACalendarManager.Copy(anQId);
            _unitOfWork.Save();
            return StatusResponse.Ok();
        }

        /// <summary>
        /// Deletes one entry by AnQId and commits at once; Ok is returned unless an exception
        /// propagates.
        /// </summary>
        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            _tPACalendarManager.Delete(anQid);
            _unitOfWork.Save();
            return StatusResponse.Ok();
        }

        /// <summary>
        /// DeleteRecords reports success as a bool. Save runs only on true; otherwise NotOk is
        /// returned with nothing committed.
        /// </summary>
        [HttpPost("delete-records-by-criterium")]
        public ActionResult<StatusResponse> DeleteRecord(TimeRecord model)
        {
            var result = _tPACalendarManager.DeleteRecords(model);
            if (result)
            {
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }

            return StatusResponse.NotOk();
        }

        /// <summary>
        /// Stores the user's button order for calendar entry types. Any exception from the manager
        /// or from Save yields NotOk instead of an error response.
        /// </summary>
        [HttpPost("save-order")]
        public ActionResult<StatusResponse> SaveOrder([FromBody] CalendarEntryTypeButtonList model)
        {
            try
            {
                _tpaUserCalendarSettManager.SaveOrder(model, UserClaimsHelper.Id(User));
                _unitOfWork.Save();

                return StatusResponse.Ok();
            }
            catch (Exception)
            {

            }

            return StatusResponse.NotOk();
        }

        /// <summary>
        /// Salary import report rows, scoped like the other list endpoints by worker code and user
        /// id.
        /// </summary>
        [HttpGet("salary-import-report")]
        public ActionResult<IEnumerable<TimeRecordResponse>> GetSalaryImportReport([FromQuery] TimeRecordFilterRequest request)
        {
            var timeRecords = _tPACalendarManager.GetSalaryImportReports(request, GetWorkerCode(), UserClaimsHelper.Id(User)).ToResponseModels();

            return timeRecords.ToList();
        }

        /// <summary>
        /// Returns the same filter lists that Get embeds, so they can be refreshed separately.
        /// </summary>
        [HttpGet("filter-dropdown-data")]
        public ActionResult<TimeRecordsFilterData> GetFilterDropdownData()
        {
            return GetFilterData();
        }

        /// <summary>
        /// Returns absence control data for the posted worker codes, mapped to PaEmployee.
        /// </summary>
        [HttpPost("absence-controls")]
        public ActionResult<List<PaEmployee>> AbsenceControlForWorkers(List<string> workers)
        {
            var response = _mapper.Map<List<PaEmployee>>(_vhrPrsnManager.AbsenceControlForWorkers(workers));
            return response;
        }

        /// <summary>
        /// Shares the name Get with the main action; the separate route template and parameter type
        /// keep the two apart. Paging comes from request, and the current worker code is passed
        /// along.
        /// </summary>
        [HttpGet("calendar-approve-requests")]
        public ActionResult<PagedResult<CalendarApprove>> Get([FromQuery] CalendarApproveRequest request)
        {
            return _tHrCalendarLeaderApprManager.GetPagedResult(request, GetWorkerCode());
        }

        /// <summary>
        /// Creates one approval request for each selected leader and starts the approval workflow
        /// for each one saved with a positive id. If the workflow definition is not found, it
        /// returns IsWFAbsenceExist false with nothing saved. ApprovalQIds collects the ids that
        /// reached the workflow step. WorkflowResponseString holds only the last workflow reply,
        /// because each pass overwrites it.
        /// </summary>
        [HttpPost("add-calendar-request")]
        public async Task<ActionResult<CalendarRequestResponse>> AddCalendarRequest(CalendarApprove request)
        {
            request.DateTimeFrom = DateTimeHelper.TrimToMinutes(request.DateTimeFrom);
            request.DateTimeTo = DateTimeHelper.TrimToMinutes(request.DateTimeTo);
            request.RequestDateTime = DateTimeHelper.TrimToMinutes(request.RequestDateTime);

            // The workflow definition is looked up by a fixed identifier; without it, no approval
            // rows are written.
            var workflowDefinition = _tPaWorkflowDefinitionManager.GetByIdentifier("A46E9F87-19EF-4AED-BA21-457E4D6FD622");

            if (workflowDefinition == null)
            {
                return new CalendarRequestResponse
                {
                    IsWFAbsenceExist = false
                };
            }

            // When no planned hours come back, a TimePlannedQuery holding just the requested start
            // and end is used, so Save always gets a planned-time value.
            var plannedTime = _tPACalendarManager.GetPlannedWorkHours(request.Worker, request.DateTimeFrom, request.DateTimeTo);
            if (plannedTime == null)
            {
                plannedTime = new TimePlannedQuery
                {
                    AdDateStart = request.DateTimeFrom,
                    AdDateEnd = request.DateTimeTo
                };
            }

            List<int> approvalQIdList = new List<int>();
            string workflowResponseString = string.Empty;
            // The same request object is reused for every leader; only Leader changes on each
            // pass, and that object is saved and serialized into the log each time.
            foreach (string leader in request.SelectedLeaders)
            {
                request.Leader = leader;
                var model = _tHrCalendarLeaderApprManager.Save(request, plannedTime, UserClaimsHelper.Id(User));

                try
                {
                    // Each leader's approval row is committed on its own, and the outcome is
                    // logged either way: the saved model on success, the exception message on
                    // failure. A failed Save does not stop the loop; the steps below use
                    // model.anQId as it stands.
                    _unitOfWork.Save();

                    // Logged values are serialized to JSON and capped at 1000, 255, 15, 100 and
                    // 128 characters per field.
                    _tPAsysLogEventManager.Add(new TPAsysLogEvent
                    {
                        anUserId = UserClaimsHelper.Id(User),
                        acAppl = "PW",
                        acParams = StringHelper.Trunc(Newtonsoft.Json.JsonConvert.SerializeObject(request), 1000, false),
                        acValue = StringHelper.Trunc(Newtonsoft.Json.JsonConvert.SerializeObject(model), 1000, false),
                        acNavigatorValue = StringHelper.Trunc(Newtonsoft.Json.JsonConvert.SerializeObject(model), 255, false),
                        acSetOf = StringHelper.Trunc(typeof(CalendarApprove).Name.ToString(), 15, false),
                        acDatasetName = StringHelper.Trunc(typeof(CalendarApprove).ToString(), 100, true),
                        acHostName = "Pantheon WEB",
                        acCaption = StringHelper.Trunc(typeof(CalendarApprove).ToString(), 128, true),
                        adTime = DateTime.Now
                    });
                }
                catch (Exception ex)
                {
                    _tPAsysLogEventManager.Add(new TPAsysLogEvent
                    {
                        anUserId = UserClaimsHelper.Id(User),
                        acAppl = "PW",
                        acParams = StringHelper.Trunc(Newtonsoft.Json.JsonConvert.SerializeObject(request), 1000, false),
                        acValue = StringHelper.Trunc(ex.Message, 1000, false),
                        acNavigatorValue = StringHelper.Trunc(ex.Message, 255, false),
                        acSetOf = StringHelper.Trunc(typeof(CalendarApprove).Name.ToString(), 15, false),
                        acDatasetName = StringHelper.Trunc(typeof(CalendarApprove).ToString(), 100, true),
                        acHostName = "Pantheon WEB",
                        acCaption = StringHelper.Trunc(typeof(CalendarApprove).ToString(), 128, true),
                        adTime = DateTime.Now
                    });
                }

                // Only a positive id leads to the form and workflow steps; otherwise this leader
                // is skipped and left out of ApprovalQIds.
                var approvalQId = model.anQId;
                if (approvalQId > 0)
                {
                    // A missing start or end time becomes an empty string in the form.
                    string dateStart = request.DateTimeFrom.HasValue ? request.DateTimeFrom.Value.ToString("yyyyMMddHHmmss") : string.Empty;
                    string dateEnd = request.DateTimeTo.HasValue ? request.DateTimeTo.Value.ToString("yyyyMMddHHmmss") : string.Empty;

                    // For type "0", both times are sent as midnight of the start day. For example,
                    // a request from 09:15 on day D to 17:00 on day D+2 sends D 00:00:00 for both.
                    // DateTimeFrom.Value throws if it is null.
                    if (request.TypeOfRequest == "0")
                    {
                        dateStart = request.DateTimeFrom.Value.Date.AddHours(0).ToString("yyyyMMddHHmmss");
                        dateEnd = request.DateTimeFrom.Value.Date.AddHours(0).ToString("yyyyMMddHHmmss");
                    }

                    // PopulateXMLValues fills the form fields and then marks them read-only.
                    XDocument xml = XmlHelper.GetXml("Absence");
                    XDocument xmlUpdated = PopulateXMLValues(xml, request, dateStart, dateEnd);

                    string guid = Guid.NewGuid().ToString();
                    // Unlike in AddNewAbsence, this template is committed with AcPublicUse "T" and
                    // is not removed here; the workflow run receives its GUID name.
                    TPaUserTemplate createTemplateModel = new TPaUserTemplate
                    {
                        AcFormName = "SifForm_NoviDopust",
                        AcName = guid,
                        AnUserId = UserClaimsHelper.Id(User),
                        AcActive = "T",
                        AcPublicUse = "T",
                        AcDlDefault = "F",
                        AcDashBoard = "F",
                        AcGraph = "F",
                        AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xmlUpdated.ToString()
                    };
                    _tPaUserTemplateManager.Create(createTemplateModel);
                    _unitOfWork.Save();

                    int id = 0;

                    // For types "N" and "U", a surplus-hours row is inserted for the current
                    // year-month (format yyyy-MM) and linked to approvalQId. Its id is passed to
                    // the workflow only when positive; otherwise null is passed.
                    if (request.TypeOfRequest == "N" || request.TypeOfRequest == "U")
                    {
                        string commonYearMonth = DateTime.Now.ToString("yyyy-MM");
                        id = _tHrPrsnSurplusHoursManager.CallSurplusHoursInsert(request, commonYearMonth, UserClaimsHelper.Id(User), approvalQId);
                    }

                    // Awaited inside the loop, so workflows start one at a time in SelectedLeaders
                    // order.
                    workflowResponseString = await RunWorkflowDefinition(approvalQId, workflowDefinition.anId, guid,
                        id > 0 ? id : null, request.Location, request.Address
                       );

                    approvalQIdList.Add(approvalQId);
                }
            }

            return new CalendarRequestResponse { IsWFAbsenceExist = true, ApprovalQIds = approvalQIdList, WorkflowResponseString = workflowResponseString };
        }

        /// <summary>
        /// WF Service Run
        /// </summary>
        /// <param name="workflowDefKey">workflow definition key of the workflow that will be triggered</param>
        private async Task<string> RunWorkflowDefinition(int approvalQId, int workflowDefKey, string guidTemplate, int? surplusHoursQId = null, string? location = null, string? address = null)
        {
            // Packs the approval id, workflow key, template name and optional surplus-hours id,
            // location and address into one WorkflowRequest. Null optional values are passed
            // through as null.
            string response = await _WFApiTaskClient.RunWorkflow(UserClaimsHelper.WFApiData(User, _sessionCache), new WorkflowRequest
            {
                WorkflowDefKey = workflowDefKey,
                ApprovalQId = approvalQId,
                SurplusHoursQId = surplusHoursQId,
                GuidTemplate = guidTemplate,
                Location = location,
                Address = address
            });

            return response;
        }

        /// <summary>
        /// Approval request counts by status for the signed-in user's worker code.
        /// </summary>
        [HttpGet("confirmation-status-number")]
        public ActionResult<CalendarApproveStatusNumber> GetConfirmationStatusNumber()
        {
            string worker = GetWorkerCode();
            return _tHrCalendarLeaderApprManager.GetConfirmationStatusNumber(worker);
        }

        /// <summary>
        /// Department search results, keeping only each department's subject.
        /// </summary>
        [HttpGet("departments")]
        public ActionResult<IEnumerable<DepartmentLookupItems>> GetDepartments(string searchTerm)
        {
            return _departmentManager.GetDepartments(searchTerm)
                .Select(s => new DepartmentLookupItems
                {
                    Subject = s.AcSubject,
                }).ToList();
        }

        /// <summary>
        /// Cost driver search results, copied field by field into lookup items.
        /// </summary>
        [HttpGet("cost-drivers")]
        public ActionResult<IEnumerable<CostDriverLookupItems>> GetCostDrivers(string searchTerm)
        {
            return _tPACalendarManager.GetCostDrivers(searchTerm)
                .Select(s => new CostDriverLookupItems
                {
                    CostDrv = s.acCostDrv,
                    Name = s.acName,
                    Classif = s.acClassif,
                    Status = s.acStatus,
                    Dept = s.acDept,
                    StrNWhere = s.StrNWhere,
                    SuprCostDrv = s.acSuprCostDrv
                }).ToList();
        }

        /// <summary>
        /// Absence entry types as key/value pairs, with Key boxed to object. A null searchTerm
        /// returns them all; otherwise the name must contain the term, ignoring case, so "sick"
        /// matches "Sick leave".
        /// </summary>
        [HttpGet("entry-absence-types")]
        public ActionResult<object> GetEntryAbsenceTypes(string searchTerm)
        {
            return _tPASetCalendarEntryTypeManager.GetEntryAbsenceLookups().Select(s => new { Key = (object)s.Key, Value = s.Name }).Where(s => searchTerm == null || s.Value.ToLower().Contains(searchTerm.ToLower())).ToList();
        }

        /// <summary>
        /// Combined lookups for the entry editor. searchTerm (empty by default) filters cost
        /// drivers and departments, while the types are all active entry types of
        /// DefaultCalendarType.
        /// </summary>
        [HttpGet("dropdown-data")]
        public ActionResult<TimeRecordDropdownData> GetTimeRecordsDropdownData(string searchTerm = "")
        {
            var costDrvs = _mapper.Map<IEnumerable<PaCostDrv>>(_tPACalendarManager.GetCostDrivers(searchTerm));
            var depts = _mapper.Map<IEnumerable<PaDepartment>>(_departmentManager.GetDepartments(searchTerm));
            var types = THrSetCalendarEntryTypeExtensions.ToResponseModels(_tPASetCalendarEntryTypeManager.GetEntryTypes(DefaultCalendarType)).Where(x => x.AcActive == "T");
            return new TimeRecordDropdownData
            {
                CostDrvs = costDrvs,
                Depts = depts,
                Types = types
            };
        }

        /// <summary>
        /// Splits the worker's open entries that began before today into per-day entries. First,
        /// each such entry is closed at 23:59:59 of its start day. Then, starting from the open
        /// entry with the highest AnQId, one entry per following day is created up to today, and
        /// the last one is left open. All errors are swallowed, so Get still returns.
        /// </summary>
        private void SetRecordForMultipleDays(string worker)
        {
            try
            {
                var calendars = _tPACalendarManager.GetOpenRecords(worker);
                if (calendars != null)
                {
                    foreach (var item in calendars)
                    {
                        // AdDateStart.Value throws on an entry without a start; the outer catch
                        // then ends the whole pass.
                        var itemDate = item.AdDateStart.Value.Date;
                        if (itemDate < DateTime.Now.Date)
                        {
                            // Closes the entry at the last second of its own start day; for
                            // example, an entry started at 08:00 on day D ends at D 23:59:59.
                            DateTime date = new DateTime(itemDate.Year, itemDate.Month, itemDate.Day, 23, 59, 59);
                            TimeRecord timeRecord = new TimeRecord
                            {
                                DateEnd = date,
                                TimeStart = item.AdDateStart.Value.TimeOfDay,
                                TimeEnd = date.TimeOfDay,
                                AnQId = item.AnQId,
                                CalendarId = item.AcCalendarID,
                                Department = item.AcDept,
                                Type = item.AcType2,
                                Worker = item.AcWorker,
                                DateStart = item.AdDateStart,
                                CostDrv = item.AcCostDrv,

                            };

                            // Each close is committed on its own; if one fails, the error is
                            // ignored and the loop moves on.
                            try
                            {
                                _tPACalendarManager.Save(timeRecord, worker, UserClaimsHelper.Id(User));
                                _unitOfWork.Save();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    // The open entry with the highest AnQId counts as the latest, and its
                    // department, type, worker and cost driver are copied into the new per-day
                    // entries.
                    TPACalendarWorkerQuery lastrecord = calendars.OrderBy(x => x.AnQId).LastOrDefault();
                    if (lastrecord != null)
                    {
                        var lastrecordItemDate = lastrecord.AdDateStart.Value.Date;
                        //PMP-1497 Missing calendar entries when first spanning multiple days
                        if (lastrecordItemDate < DateTime.Now.Date)
                        {
                            // Counts whole days from midnight of the last entry's start day to
                            // now. For example, a start on day D and now at D+2 10:00 gives 58
                            // hours, or 2.41 days, truncated to 2.
                            int diffInDays = (int)(DateTime.Now - lastrecordItemDate).TotalDays;
                            List<TimeRecord> records = new List<TimeRecord>();
                            var date = new DateTime(lastrecordItemDate.Year, lastrecordItemDate.Month, lastrecordItemDate.Day, 23, 59, 59);
                            // Open entries are read again after the closes above; a generated
                            // entry whose start equals one of theirs is not added.
                            var openRecords = _tPACalendarManager.GetOpenRecords(worker);
                            
                            // Traced for diffInDays 2 and last start day D: pass 0 creates D+1
                            // 00:00:00 to D+1 23:59:59. Pass 1 is the last; it starts one second
                            // after the previous end, at D+2 00:00:00, and stays open.
                            for (int i = 0; i < diffInDays; i++)
                            {
                                var newRecord = new TimeRecord();
                                newRecord.Department = lastrecord.AcDept;
                                newRecord.Type = lastrecord.AcType2;
                                newRecord.Worker = lastrecord.AcWorker;
                                newRecord.CostDrv = lastrecord.AcCostDrv;
                                newRecord.AnId = 0;
                                newRecord.AnQId = 0;
                                // AnId and AnQId 0 mark each generated entry as new, and
                                // SaveManualRecord is set on it.
                                newRecord.SaveManualRecord = true;

                                // The last pass is checked first, so with diffInDays 1 the only
                                // pass takes this branch and starts at D+1 00:00:00 rather than
                                // taking the i == 0 branch.
                                if (i + 1 == diffInDays)
                                {
                                    if (records.Count() < 1)
                                    {
                                        newRecord.DateStart = date.AddSeconds(1);
                                    }
                                    else
                                    {
                                        newRecord.DateStart = records[i - 1].DateEnd.Value.AddSeconds(1);
                                    }

                                    // A null DateEnd leaves today's entry running, which is why
                                    // TimeEnd is set below only for closed days.
                                    newRecord.DateEnd = null;
                                }
                                else if (i == 0)
                                {
                                    newRecord.DateStart = date.AddSeconds(1);
                                    newRecord.DateEnd = date.AddDays(1);
                                }
                                else
                                {
                                    newRecord.DateStart = records[i - 1].DateEnd.Value.AddSeconds(1);
                                    newRecord.DateEnd = records[i - 1].DateEnd.Value.AddDays(1);
                                }

                                // Date and TimeStart are taken from DateStart, so all three agree.
                                newRecord.Date = newRecord.DateStart;
                                newRecord.TimeStart = newRecord.DateStart.Value.TimeOfDay;

                                if (newRecord.DateEnd != null)
                                {
                                    newRecord.TimeEnd = newRecord.DateEnd.Value.TimeOfDay;
                                }

                                if (openRecords == null || !openRecords.Where(x => x.AdDateStart == newRecord.DateStart).Any())
                                {
                                    records.Add(newRecord);
                                }
                            }

                            // The generated entries are added one by one and committed together by
                            // the single Save below.
                            foreach (var item in records)
                            {
                                _tPACalendarManager.Add(item);
                            }

                            _unitOfWork.Save();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Worker code linked to the signed-in user's id; callers treat null or empty as no worker.
        /// </summary>
        private string GetWorkerCode()
        {
            return _thrPrsnManager.GetWorkerCodeByUserId(UserClaimsHelper.Id(User));
        }

        /// <summary>
        /// False when no person setting is stored for the user.
        /// </summary>
        private bool IsPersonOnlyLeader()
        {
            var personSetting = _tPaUserPrsnSettingManager.Get(UserClaimsHelper.Id(User));
            bool isPersonLeader = personSetting != null ? personSetting.PersonOnlyLeader : false;
            return isPersonLeader;
        }

        /// <summary>
        /// True only when the user lacks select rights on HRKEDELAVCI (no entry, or CanSelect
        /// false) and has select rights on HRKEDELAVCISS.
        /// </summary>
        private bool HasPermissionForOwnData()
        {
            var permissions = _authorizationManager.GetClaims(UserClaimsHelper.Id(User), "DefaultPermissions");
            var hrkedelaci = permissions.Where(s => s.Function == "HRKEDELAVCI").FirstOrDefault();
            var hrkedelaciss = permissions.Where(s => s.Function == "HRKEDELAVCISS").FirstOrDefault();
            bool hasPermissionsOnlyForOwnData = (hrkedelaci == null || !hrkedelaci.CanSelect) && hrkedelaciss != null && hrkedelaciss.CanSelect;
            return hasPermissionsOnlyForOwnData;
        }

        /// <summary>
        /// Reads the user's saved grid layout, stored as XML in axSettings, and copies its name,
        /// columns and data settings into a new TableData. Returns null when nothing is saved or
        /// deserialization throws.
        /// </summary>
        private TableData GetTableData(string tableName)
        {
            try
            {
                var grid = _tPwGridSettingsManager.GetTable(tableName, UserClaimsHelper.Id(User));

                if (grid != null)
                {
                    var serializer = new XmlSerializer(typeof(TableData));

                    using (var stringReader = new StringReader(grid.axSettings))
                    using (var reader = XmlReader.Create(stringReader))
                    {
                        var value = (TableData)serializer.Deserialize(reader);
                        return new TableData
                        {
                            TableName = value.TableName,
                            Columns = value.Columns,
                            DatatableData = value.DatatableData
                        };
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
        /// Maps the signed-in user's worker to PaEmployee, or returns null when no worker is found.
        /// </summary>
        private LanreVex.WebApi.Contracts.PaEmployee GetEmployeeById(int id)
        {
            var employee = _thrPrsnManager.GetWorkerByUserId(UserClaimsHelper.Id(User));

            if (employee != null)
            {
                return _mapper.Map<PaEmployee>(employee);
            }

            return null;
        }

        /// <summary>
        /// A public action that Get also calls directly; it returns the leaders list for the given
        /// worker code.
        /// </summary>
        [HttpGet("get-leaders-last-active-job")]
        public IEnumerable<VhrPrsnWorkerGroup> GetLeadersFromLastActiveJob(string worker)
        {
            var leaders = _vhrPrsnWorkerGroupManager.GetLeadersList(worker);
            return leaders;
        }

        /// <summary>
        /// Lists the active workers. The display name falls back to the worker code only when both
        /// name and surname are empty.
        /// </summary>
        [HttpGet("filter-data-all-employees")]
        public IEnumerable<EmployeeFilterData> GetFilterDataAllEmployees()
        {
            var allWorkers = _thrPrsnManager.GetActiveNoAuth().Select(x => new EmployeeFilterData
            {
                WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : $"{x.AcName} {x.AcSurname}",
                WorkerCode = x.AcWorker
            });
            return allWorkers;
        }

        /// <summary>
        /// Workers from the calendar authorization manager, with null and true passed as its two
        /// arguments.
        /// </summary>
        [HttpGet("filter-data-employees")]
        public IEnumerable<EmployeeFilterData> GetFilterDataEmployees()
        {
            var workers = _vhrPrsnCalendarAuthoManager.GetFilteredWorkers(null, true);
            return workers;
        }

        /// <summary>
        /// Entry types for the work obligation filter dropdown.
        /// </summary>
        [HttpGet("filter-data-work-obligations")]
        public List<WorkObligationFilterData> GetFilterDataWorkObligations()
        {
            return _tPASetCalendarEntryTypeManager.GetDropdownFilterData();
        }

        [HttpGet("filter-data-cost-drivers")]
        public List<CostDriversFilterData> GetFilterDataCostDrivers()
        {
            return _tPACalendarManager.GetCostDrvFilterDropdownData();
        }
        [HttpGet("filter-data-departments")]
        public List<DepartmentFilterData> GetFilterDataDepartments()
        {
            return _departmentManager.GetFilterDropdownData();
        }

        /// <summary>
        /// Employment statuses for the filter dropdown; GetFilterData calls the manager directly
        /// for the same list.
        /// </summary>
        [HttpGet("filter-data-employment-statuses")]
        public List<EmploymentStatusFilterData> GetFilterDataEmploymentStatuses()
        {
            return _vHrSetPrsnStatusManager.GetFilterDropdownData();
        }

        /// <summary>
        /// Active workers (AcActive "T") whose code, "name surname", job or department contains
        /// searchTerm, ignoring case, sorted by surname. An empty term returns all active workers.
        /// ToLower throws on a null field.
        /// </summary>
        [HttpGet("find-employees")]
        public IEnumerable<EmpLookupItemsResult> FindEmployees(string searchTerm = "")
        {
            return _vhrPrsnCalendarAuthoManager.Get()
                       .Where(x => (string.IsNullOrEmpty(searchTerm)
                        || x.AcWorker.ToLower().Contains(searchTerm.ToLower())
                        || (x.AcName.ToLower() + " " + x.AcSurname.ToLower()).Contains(searchTerm.ToLower())
                        || x.AcJob.ToLower().Contains(searchTerm.ToLower())
                        || x.AcDept.ToLower().Contains(searchTerm.ToLower()))
                        && x.AcActive == "T")
                       .Select(x => new EmpLookupItemsResult
                       {
                           AcDept = x.AcDept,
                           AcWorker = x.AcWorker,
                           AcSurname = x.AcSurname,
                           AcName = x.AcName,
                           AcJob = x.AcJob
                       }).OrderBy(x => x.AcSurname).ToList();
        }

        /// <summary>
        /// PermissionEmployees and Employees refer to the same list instance, so changing one
        /// changes the other. Each filter list is a separate manager query.
        /// </summary>
        private TimeRecordsFilterData GetFilterData()
        {
            var permissionEmployees = GetFilterDataEmployees().ToList();
            var filterData = new TimeRecordsFilterData
            {
                PermissionEmployees = permissionEmployees,
                Employees = permissionEmployees,
                Departments = GetFilterDataDepartments(),
                EmploymentStatueses = _vHrSetPrsnStatusManager.GetFilterDropdownData(),
                WorkObligations = GetFilterDataWorkObligations(),
                CostDrivers = GetFilterDataCostDrivers(),
                AllEmployees = GetFilterDataAllEmployees().ToList(),
            };

            return filterData;
        }

        /// <summary>
        /// Active entry types of DefaultCalendarType, marked with the running state and adjusted by
        /// the user's calendar settings, then sorted by Order and SetOf.
        /// </summary>
        private IEnumerable<CalendarEntryType> GetCalendarEntryType()
        {
            var types = _tPASetCalendarEntryTypeManager.GetEntryTypeModels(DefaultCalendarType).Where(x => x.AcActive == "T").ToList();
            var settings = _tpaUserCalendarSettManager.GetCalendarSettingsByUserId(UserClaimsHelper.Id(User));

            string worker = GetWorkerCode();
            // Without a worker, the new empty record is what each type is compared against.
            TimeRecordOpenRecordType record = new TimeRecordOpenRecordType();
            if (worker != null)
            {
                record = _tPACalendarManager.GetOpenType(worker);
            }

            foreach (var item in types)
            {
                // The type whose SetOf equals the open entry's CalendarType takes its InProgress
                // flag and Milliseconds value.
                if (record.CalendarType == item.SetOf)
                {
                    item.InProgress = record.InProgress;
                    item.Milliseconds = record.Milliseconds;
                }

                // A user setting for the type sets its Order and sets Show from AcShow "T". Types
                // without a setting are shown and keep their Order.
                var setting = settings.FirstOrDefault(s => s.AnTypeId == item.AnQid);

                if (setting != null)
                {
                    item.Order = setting?.AnOrder;
                    item.Show = setting?.AcShow == "T";
                }
                else
                {
                    item.Show = true;
                }
            }

            return types.OrderBy(s => s.Order).ThenBy(s => s.SetOf).ToList();
        }

        /// <summary>
        /// Totals use the first requested worker when it is non-empty, otherwise the signed-in
        /// user's worker; for example, Workers [""] falls back to the user.
        /// </summary>
        private TimeRecordTotal GetPayrollWorkHours(TimeRecordFilterRequest request)
        {
            string worker = request.Workers.Count() > 0 && !string.IsNullOrEmpty(request.Workers[0]) ? request.Workers[0] : GetWorkerCode();

            var timeRecordTotalResponse = _tPACalendarManager.GetTotals(request, worker);

            return timeRecordTotalResponse;
        }

        /// <summary>
        /// Writes the request into the form fields and clears department and cost driver. Then it
        /// sets ReadOnly to "-1" on the listed fields, including some that are not filled here.
        /// </summary>
        private XDocument PopulateXMLValues(XDocument xml, CalendarApprove request, string dateStart, string dateEnd)
        {
            xml = XmlHelper.ChangeXML(xml, "dblcDELAVEC", "Text", request.Worker);
            xml = XmlHelper.ChangeXML(xml, "cbTip", "Text", request.AbsenceType);
            xml = XmlHelper.ChangeXML(xml, "dOd", "EditValue", request.DateTimeFrom.HasValue ? request.DateTimeFrom.Value.ToString("dd. MM. yyyy") : string.Empty);
            xml = XmlHelper.ChangeXML(xml, "dDo", "EditValue", request.DateTimeTo.HasValue ? request.DateTimeTo.Value.ToString("dd. MM. yyyy") : string.Empty);
            xml = XmlHelper.ChangeXML(xml, "dOdUra", "EditValue", dateStart);
            xml = XmlHelper.ChangeXML(xml, "dOdUra1", "EditValue", dateStart);
            xml = XmlHelper.ChangeXML(xml, "dDoUra", "EditValue", dateEnd);
            xml = XmlHelper.ChangeXML(xml, "dDoUra1", "EditValue", dateEnd);
            xml = XmlHelper.ChangeXML(xml, "dblcODDELEK", "Text", string.Empty);
            xml = XmlHelper.ChangeXML(xml, "fStrN", "Text", string.Empty);
            xml = XmlHelper.ChangeXML(xml, "dblcDELAVEC", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "cbTip", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "dOd", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "dDo", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "dOdUra", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "dOdUra1", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "dDoUra", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "dDoUra1", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "dblcODDELEK", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "fStrN", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "cbDopustIzpisDovolilnice", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "cbZakljuceno", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "dbcbDelovneSobote", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "dbcbDelovneNedelje", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "cbTip", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "fholidays", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "fYearFrom", "ReadOnly", "-1");
            xml = XmlHelper.ChangeXML(xml, "fWorkHoliday", "ReadOnly", "-1");
            return xml;
        }

        /// <summary>
        /// With a department filter, keeps only planned entries whose DateStart equals that of some
        /// actual entry. For example, plans at 08:00 and 12:00 with one actual entry at 08:00 leave
        /// just the 08:00 plan. Without a department filter, or if either list is null, the planned
        /// list is returned unchanged.
        /// </summary>
        private static List<TimeRecordResponse> HandlePlannedRecordsFiltering(List<TimeRecordResponse> plannedRecords, List<TimeRecordResponse> timeRecords, TimeRecordFilterRequest request)
        {
            if (request.Departments != null && request.Departments.Count() > 0)
            {
                if (plannedRecords != null && timeRecords != null)
                {
                    plannedRecords = plannedRecords
                            .Where(p => timeRecords.Any(t => t.DateStart == p.DateStart))
                            .ToList();
                }

                return plannedRecords;
            }

            return plannedRecords;
        }
    }
}
