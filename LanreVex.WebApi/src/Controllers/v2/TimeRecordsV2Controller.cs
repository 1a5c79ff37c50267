/*
 * Exposes the api/v2/time-records endpoints, and most actions pass their input straight to the
 * time-records service, usually with the caller's user id taken from the claims. A few actions do
 * work of their own first. The user-totals action picks a default worker. Entering a record or an
 * absence checks date order and required fields before the service is called. Editing decides
 * which user id the edit runs under. Attendances and approval requests are wrapped into paged
 * results, and on any exception those two actions log the failure and return an empty result. The
 * controller keeps no state between requests beyond its injected dependencies.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Models.WorkHours.v2;

namespace LanreVex.WebApi.Controllers.v2;

[SeltatixAuthorize]
[Route("api/v2/time-records")]
[ApiController]
public class TimeRecordsV2Controller : ControllerBase
{
    private readonly ITimeRecordsV2Service _timeRecordsV2Service;
    /// <summary>
    /// Read only by EnterNewAbsence, where it is handed to UserClaimsHelper.WFApiData together with
    /// the caller's claims.
    /// </summary>
    private readonly ISessionCache _sessionCache;
    /// <summary>
    /// Written to only through LogError, which only the two actions that catch exceptions call.
    /// </summary>
    private readonly ILogger<EmployeeV2Controller> _logger;

    public TimeRecordsV2Controller(ITimeRecordsV2Service timeRecordsV2Service, ISessionCache sessionCache, ILogger<EmployeeV2Controller> logger)
    {
        _timeRecordsV2Service = timeRecordsV2Service;
        _sessionCache = sessionCache;
        _logger = logger;
    }

    [HttpGet]
    public ActionResult<TimeRecordAllData> Get([FromQuery] TimeRecordFilterRequest request)
    {
        return _timeRecordsV2Service.GetTimeRecordAllData(request, UserClaimsHelper.Id(User));
    }

    [HttpGet("user-totals")]
    public ActionResult<TimeRecordTotal> GetUserTotals([FromQuery] TimeRecordFilterRequest request)
    {
        string userWorker;
        // Only the first entry is used as the worker. With Workers = ["A12", "B7"], totals are
        // computed for "A12", but the request still carries both codes to the service.
        if (request.Workers != null && request.Workers.Any() && !string.IsNullOrEmpty(request.Workers.First()))
        {
            userWorker = request.Workers.First();
        }
        else
        {
            // A null list, an empty list or an empty first entry all fall back to the caller's own
            // worker code. Workers is then replaced, so the filter sent to the service names only
            // that worker.
            userWorker = _timeRecordsV2Service.GetWorkerCodeById(UserClaimsHelper.Id(User));
            request.Workers ??= new List<string>();
            request.Workers = new List<string> { userWorker };
        }

        return _timeRecordsV2Service.GetUserTotals(request, userWorker);
    }

    [HttpPost("time-attendances")]
    public PagedResult<TimeAttendance> GetAttendances(TimeRecordFilterRequest request)
    {
        try
        {
            // No paging is applied here, so TotalItems is simply the number of items returned.
            var attendances = _timeRecordsV2Service.GetAttendances(request,  UserClaimsHelper.Id(User));
            return new()
            {
                TotalItems = attendances.Count(),
                Items = attendances
            };
        }
        catch (Exception ex)
        {
            // Only the exception message is logged. The client receives an ordinary response with
            // an empty result instead of an error status.
            LogError("TimeRecordsV2.GetAttendances", ex.Message);
            return new();
        }
    }
    
    [HttpGet("calendar-approve-requests")]
    public ActionResult<PagedResult<CalendarApproveDto>> GetCalendarApproveRequests([FromQuery] CalendarApproveRequest request)
    {
        try
        {
            // Filter runs before counting, while Sort and Paginate apply only to Items. If 45
            // requests pass the filter, TotalItems is 45 and Items holds only the page that
            // Paginate selects.
            var calendarApproveRequests = _timeRecordsV2Service.GetCalendarApproveRequests(request,  UserClaimsHelper.Id(User)).AsQueryable().Filter(request);
            return new PagedResult<CalendarApproveDto>
            {
                TotalItems = calendarApproveRequests.Count(),
                Items = calendarApproveRequests.Sort(request).Paginate(request)
            };
        }
        catch (Exception ex)
        {
            LogError("TimeRecordsV2.GetCalendarApproveRequests", ex.Message);
            return new PagedResult<CalendarApproveDto>();
        }
    }

    [HttpGet("new-request-modal-data")]
    public NewRequestModalData GetNewRequestModalData()
    {
        var workerId = UserClaimsHelper.Id(User);
        // The claims id is turned into a worker code, because GetLeaders works on worker codes.
        // The contact lookup below uses the numeric id instead.
        var worker = _timeRecordsV2Service.GetWorkerCodeById(workerId);
        var leaders = _timeRecordsV2Service.GetLeaders(worker);
        var workerContact = _timeRecordsV2Service.GetWorkerContactById(workerId);

        return new NewRequestModalData
        {
            Worker = worker,
            WorkerContact = workerContact,
            SelectedLeaders = leaders
        };
    }

    [HttpGet("worker-contact-and-leader/{worker}")]
    public NewRequestModalData GetWorkerContactAndLeader(string worker)
    {
        // Despite its name, this holds the caller's worker code, which is compared with the leader
        // codes below.
        var loggedWorkerId = _timeRecordsV2Service.GetWorkerCodeById(UserClaimsHelper.Id(User));
        var workLeaders = _timeRecordsV2Service.GetLeaders(worker);
       
        var workerContact = _timeRecordsV2Service.GetWorkerContact(worker);
        // If the caller is one of the worker's leaders, only the caller is preselected; otherwise
        // every leader is. With leaders ["L1", "L2"] and caller "L2", SelectedLeaders is ["L2"].
        // Unlike GetNewRequestModalData, Worker is left unset here.
        return new NewRequestModalData
        {
            WorkerContact = workerContact,
            SelectedLeaders = !workLeaders.Contains(loggedWorkerId) 
                ? workLeaders 
                : new List<string>{loggedWorkerId}
        };
    }

    [HttpGet("filter-data-employees")]
    public List<EmployeeFilterDataDto> GetFilterDataEmployees(string search)
    {
        return _timeRecordsV2Service.GetFilterDataEmployees(search, false);
    }
    
    [HttpGet("filter-data-leaders")]
    public List<EmployeeFilterDataDto> GetFilterDataLeaders(string search = "")
    {
        return _timeRecordsV2Service.GetFilterDataLeaders(search, false);
    }

    [HttpGet("filter-data")]
    public TimeRecordsFilterData GetFilterData()
    {
        return _timeRecordsV2Service.GetFilterData();
    }
 
    [HttpGet("filter-data-permission-employees")]
    public List<EmployeeFilterData> GetFilterDataPermissionEmployees()
    {
        return _timeRecordsV2Service.GetFilterDataPermissionEmployees();
    }    
    
    [HttpGet("filter-data-all-employees")]
    public List<EmployeeFilterData> GetFilterDataAllEmployees()
    {
        return _timeRecordsV2Service.GetFilterDataAllEmployees();
    }

    [HttpGet("employee-lookup")]
    public ActionResult<List<EmployeeFilterData>> GetEmployeesLookup(string search = "")
    {
        return _timeRecordsV2Service.GetEmployeesLookup(search); 
    }

    [HttpGet("filter-data-departments")]
    public List<DepartmentFilterData> GetFilterDataDepartments()
    {
        return _timeRecordsV2Service.GetFilterDataDepartments();
    }

    [HttpGet("departments")]
    public ActionResult<IEnumerable<DepartmentLookupItems>> GetDepartments(string search)
    {
        return _timeRecordsV2Service.GetDepartments(search);
    }
    
    [HttpGet("cost-drivers")]
    public ActionResult<IEnumerable<CostDriverLookupItems>> GetCostDrivers(string search)
    {
        return _timeRecordsV2Service.GetCostDrivers(search);
    }

    /// <summary>
    /// Get employment statuses lookup items
    /// </summary>
    [HttpGet("statuses")]
    public IEnumerable<EmploymentStatusFilterData> GetEmploymentStatuses(string search)
    {
        return _timeRecordsV2Service.GetEmploymentStatusLookup(search);
    }
    
    [HttpGet("filter-data-employment-statuses")]
    public List<EmploymentStatusFilterData> GetFilterDataEmploymentStatuses()
    {
        return _timeRecordsV2Service.GetFilterDataEmploymentStatuses();
    }
    
    [HttpGet("filter-data-work-obligations")]
    public List<WorkObligationFilterData> GetFilterDataWorkObligations(string search = "")
    {
        return _timeRecordsV2Service.GetFilterDataWorkObligations(search);
    }
    
    [HttpGet("filter-data-cost-drivers")]
    public List<CostDriversFilterData> GetFilterDataCostDrivers()
    {
        return _timeRecordsV2Service.GetFilterDataCostDrivers();
    }

    [HttpPost("add-new-record")]
    public ActionResult<TimeRecord> AddNewRecord(TimeRecord timeRecord)
    {
        // A null result from the service becomes a 400 with no body.
        var result =_timeRecordsV2Service.AddNewRecord(timeRecord, UserClaimsHelper.Id(User));
        if (result == null)
        {
            return BadRequest();
        }

        return result;
    }
    
    [HttpPost("enter-new-record")]
    public ActionResult<StatusResponse> EnterNewRecord(TimeRecord timeRecord)
    {
        // Date order is checked only when both dates are present, and equal start and end pass. A
        // start of 10:00 and an end of 09:00 on the same day gives the time message; a start on
        // the 5th and an end on the 4th gives the date message.
        if (timeRecord.DateStart.HasValue && timeRecord.DateEnd.HasValue)
        {
            if (timeRecord.DateStart > timeRecord.DateEnd)
            {
                var errorMessage = timeRecord.DateStart.Value.Date == timeRecord.DateEnd.Value.Date 
                                ? "Start time must be less than end time" 
                                : "Start date must be less than end date"; 
                // Validation failures here come back as a normal response with Status false.
                // EnterNewAbsence returns 400 for the same cases.
                return new StatusResponse
                {
                    Status = false,
                    Message = errorMessage
                };
            }
        }

        if (timeRecord.DateStart.HasValue && 
            timeRecord.DateEnd.HasValue && 
            !string.IsNullOrEmpty(timeRecord.Type))
        {
            // The service is reached only when both dates and a type are present; a missing field
            // produces the Status false response below.
            var enterRecordResponse = _timeRecordsV2Service.EnterNewRecord(timeRecord, UserClaimsHelper.Id(User));
            if (enterRecordResponse == null)
            {
                return BadRequest();
            }
            return enterRecordResponse;
        }
        
        return new StatusResponse()
        {
            Status = false,
            Message = "Required fields (start date, end date, type) must be provided"
        };
    }

    [HttpPost("enter-new-absence")]
    public async Task<ActionResult<AbsencePassResponse>> EnterNewAbsence(TimeRecord timeRecord)
    {
        var hasDates = timeRecord.DateStart.HasValue && timeRecord.DateEnd.HasValue;

        // The department or cost driver check runs before the date checks, so an invalid
        // department is reported even when the dates are also wrong. Workers must be non-null
        // whenever Department or CostDrv is set, because ToList is called on it.
        if (!string.IsNullOrEmpty(timeRecord.Department) || !string.IsNullOrEmpty(timeRecord.CostDrv))
        {
            var absenceControlsResponse =
                await _timeRecordsV2Service.AbsenceControlsForWorkers(timeRecord.Workers.ToList(),
                    timeRecord.Department, timeRecord.CostDrv);

            if (!absenceControlsResponse)
            {
                return BadRequest("Invalid department or cost driver for the selected workers");
            }
        }

        if (hasDates)
        {
            if (timeRecord.DateStart > timeRecord.DateEnd)
            {

                var errorMessage = timeRecord.DateStart.Value.Date == timeRecord.DateEnd.Value.Date
                    ? "Start time must be less than end time"
                    : "Start date must be less than end date";

                return BadRequest(errorMessage);
            }
        }
        
        if (timeRecord.DateStart.HasValue && 
            timeRecord.DateEnd.HasValue && 
            !string.IsNullOrEmpty(timeRecord.Type))
        {
            int loggedUserId = UserClaimsHelper.Id(User) ;
            // Extra claim data is resolved through the session cache and passed on together with
            // the caller's id.
            var useDataClaim = UserClaimsHelper.WFApiData(User, _sessionCache);
            var addNewAbsenceResponse = await _timeRecordsV2Service.AddNewAbsence(timeRecord, loggedUserId, useDataClaim);
            if (addNewAbsenceResponse == null)
            {
                return BadRequest();
            }

            return addNewAbsenceResponse;
        }
        // Unlike EnterNewRecord, missing required fields are reported as a 400 carrying the
        // message.
        return BadRequest("Required fields (start date, end date, type) must be provided");
    }
    
    [HttpPost("absence-controls")]
    public async Task<ActionResult<bool>> AbsenceControlForWorkers(List<string> workers, string? department, string? costDriver)
    {
        var response =
            await _timeRecordsV2Service.AbsenceControlsForWorkers(workers, department, costDriver);
        return response;
    }

    [HttpPut("edit-record")]
    public ActionResult<TimeRecord> EditRecord(TimeRecord timeRecord)
    {
        // The edit runs under the caller's id unless the record names a worker whose code resolves
        // to a user id. A worker code that does not resolve leaves the caller's id in place.
        int loggedUserId = UserClaimsHelper.Id(User);
        if (!string.IsNullOrEmpty(timeRecord.Worker))
        {
            var workerUserId = _timeRecordsV2Service.GetUserIdByWorkerCode(timeRecord.Worker);
            if (workerUserId.HasValue)
            {
                loggedUserId = workerUserId.Value;
            }
        }

        var result = _timeRecordsV2Service.EditRecord(timeRecord, loggedUserId);
        if (result == null)
        {
            return BadRequest();
        }

        return result;
    }

    [HttpPost("stop-recording")]
    public ActionResult<StatusResponse> StopRecord()
    {
        // The caller's id decides whose recording is stopped; no other input is taken.
        return _timeRecordsV2Service.StopRecord(UserClaimsHelper.Id(User));
    }
    
    [HttpGet("copy-record/{anQId}")]
    public ActionResult<StatusResponse> CopyRecord(int anQId)
    {
        // Uses only the record id from the route; the service's StatusResponse is returned as is.
        var result = _timeRecordsV2Service.CopyRecord(anQId);
        return result;
    }
    
    [HttpDelete("{anQId}")]
    public ActionResult<StatusResponse> DeleteRecord(int anQId)
    {
        // Deletes by the route id alone; the outcome is reported through the returned
        // StatusResponse.
        var result = _timeRecordsV2Service.DeleteRecord(anQId);
        return result;
    }
    
    [HttpPost("delete-records-by-criterium")]
    public ActionResult<StatusResponse> DeleteRecordsByCriterium(TimeRecord model)
    {
        // The posted record acts as the matching criteria and is sent with the caller's id; a null
        // result becomes a 400.
        var result = _timeRecordsV2Service.DeleteRecordsByCriterium(model, UserClaimsHelper.Id(User));
        if (result == null)
        {
            return BadRequest();
        }

        return result;
    }

    [HttpPost("overlap-check")]
    public ActionResult<List<TimeRecordResponse>> OverlapCheck(TimeRecord timeRecord)
    {
        // Sends the candidate record to the service and returns its list unchanged.
        return _timeRecordsV2Service.OverlapCheck(timeRecord);
    }
    
    [HttpGet("active-calendar-entry-type")]
    public ActionResult<CalendarEntryType> GetActiveCalendarEntryType()
    {
        // The active entry type is looked up for the caller's id only.
        return _timeRecordsV2Service.GetActiveCalendarEntryType(UserClaimsHelper.Id(User));
    }
    
    [HttpGet("calendar-entry-type-groups")]
    public ActionResult<List<CalendarEntryTypeGroupDto>> GetCalendarEntryTypeGroups([FromQuery] string group = "W")
    {
        // When the query omits group, the default from the signature is passed to the service.
        return _timeRecordsV2Service.GetCalendarEntryTypeGroups(group);
    }
    
    [HttpGet("overtime-reasons")]
    public ActionResult<List<LookupItemResponse>> GetOvertimeReasons([FromQuery] string searchTerm = "")
    {
        return _timeRecordsV2Service.GetOvertimeReasons(searchTerm);
    }
    
    private void LogError(string action, string message)
    {
        // Every entry is tagged with the API area, the Error level and the Failed status, and
        // carries the caller's domain and user name from the claims. Only the message text is
        // recorded, not the exception itself.
        _logger.LogError(new LogModelOut
        {
            Action = action,
            Area = (int)LogAreaType.API,
            Domain = UserClaimsHelper.Domain(User),
            LogLevel = (int)LogLevel.Error,
            Message = message,
            Status = (int)LogStatusType.Failed,
            UserName = UserClaimsHelper.Username(User)
        });
    }
}
