using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Extensions.Entities.TimeAttendance;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.WorkHours.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours.v2;
using WfpWcfApi = LanreVex.WFClient.Interfaces.IWFApiTimerecordClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AbsenceRequest = LanreVex.WFApi.Contracts.AbsenceRequest;
using Newtonsoft.Json;
namespace LanreVex.WebApi.Services.Implementations.v2;

/// <summary>
/// Implements ITimeRecordsV2Service over the injected managers. Every public method delegates data
/// access to a manager and then shapes the result into contract DTOs.
/// </summary>
public class TimeRecordsV2Service : ITimeRecordsV2Service
{
    #region GENERAL
    private readonly IThrPrsnV2Manager _thrPrsnV2Manager;
    private readonly IVhrPrsnCalendarAuthoV2Manager _vhrPrsnCalendarAuthoV2Manager;
    private readonly ITPACalendarManager _tPACalendarManager;
    private readonly ITPACalendarV2Manager _tPACalendarV2Manager;
    private readonly IThrPrsnManager _thrPrsnManager;
    private readonly ITPASetCalendarEntryTypeManager _tPASetCalendarEntryTypeManager;
    private readonly ITPaUserCalendarSettManager _tpaUserCalendarSettManager;
    private readonly ITPwGridSettingsManager _tPwGridSettingsManager;
    private readonly IvhrPrsnManager _vhrPrsnManager;
    private readonly IVhrPrsnWorkerGroupManager _vhrPrsnWorkerGroupManager;
    private readonly IThrPrsnWorkerGroupManager _thrPrsnWorkerGroupManager;
    private readonly IVHrSetPrsnStatusManager _vHrSetPrsnStatusManager;
    private readonly IDepartmentManager _departmentManager;
    private readonly ISubjectContactManager _subjectContactManager;
    private readonly IVHrSetPrsnStatusV2Manager _vHrSetPrsnStatusV2Manager;
    private readonly ITPASetCalendarEntryTypeV2Manager _tPASetCalendarEntryTypeV2Manager;
    private readonly ITHrCalendarLeaderApprV2Manager _tHrCalendarLeaderApprV2Manager;
    private readonly IVHrCalendarEntryTypeGroupManager _vHrCalendarEntryTypeGroupManager;
    private readonly ITHrSetOvertimeReasonManager _tHrSetOvertimeReasonManager;
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    /// <summary>
    /// Holds the user id for the current operation. GetUserId reads it first and falls back to the
    /// thread principal's name only when it has no value, so entry points assign it before calling
    /// any helper that resolves the worker.
    /// </summary>
    private int? _currentUserId;
    private readonly IAuthorizationManager _authorizationManager;
    /// <summary>
    /// Client used by AddNewAbsence to generate the absence from the cached form template.
    /// </summary>
    private readonly WfpWcfApi _wFApiTimerecordClient;
    private readonly ITPaUserTemplateManager _tPaUserTemplateManager;

    /// <summary>
    /// Stores the injected managers, mapper, unit of work and WF client. Nothing is validated here.
    /// </summary>
    public TimeRecordsV2Service(IThrPrsnV2Manager thrPrsnV2Manager,
        IVhrPrsnCalendarAuthoV2Manager vhrPrsnCalendarAuthoV2Manager,
        ITPACalendarManager tPACalendarManager,
        ITPACalendarV2Manager tPACalendarV2Manager,
        IThrPrsnManager thrPrsnManager,
        ITPASetCalendarEntryTypeManager tPASetCalendarEntryTypeManager,
        ITPaUserCalendarSettManager tpaUserCalendarSettManager,
        ITPwGridSettingsManager tPwGridSettingsManager,
        IvhrPrsnManager vhrPrsnManager,
        IVhrPrsnWorkerGroupManager vhrPrsnWorkerGroupManager,
        IThrPrsnWorkerGroupManager thrPrsnWorkerGroupManager,
        IVHrSetPrsnStatusManager vHrSetPrsnStatusManager,
        IDepartmentManager departmentManager,
        ISubjectContactManager subjectContactManager,
        IVHrSetPrsnStatusV2Manager vHrSetPrsnStatusV2Manager,
        ITPASetCalendarEntryTypeV2Manager tPASetCalendarEntryTypeV2Manager,
        ITHrCalendarLeaderApprV2Manager tHrCalendarLeaderApprV2Manager,
        IVHrCalendarEntryTypeGroupManager vHrCalendarEntryTypeGroupManager,
        ITHrSetOvertimeReasonManager tHrSetOvertimeReasonManager,
        IUnitOfWork unitOfWork, IMapper mapper,
        IAuthorizationManager authorizationManager, WfpWcfApi wFApiTimerecordClient,
        ITPaUserTemplateManager tPaUserTemplateManager)
    {
        _thrPrsnV2Manager = thrPrsnV2Manager;
        _vhrPrsnCalendarAuthoV2Manager = vhrPrsnCalendarAuthoV2Manager;
        _tPACalendarManager = tPACalendarManager;
        _tPACalendarV2Manager = tPACalendarV2Manager;
        _thrPrsnManager = thrPrsnManager;
        _tPACalendarManager = tPACalendarManager;
        _tPASetCalendarEntryTypeManager = tPASetCalendarEntryTypeManager;
        _tpaUserCalendarSettManager = tpaUserCalendarSettManager;
        _tPwGridSettingsManager = tPwGridSettingsManager;
        _vhrPrsnManager = vhrPrsnManager;
        _vhrPrsnWorkerGroupManager = vhrPrsnWorkerGroupManager;
        _thrPrsnWorkerGroupManager = thrPrsnWorkerGroupManager;
        _vHrSetPrsnStatusManager = vHrSetPrsnStatusManager;
        _departmentManager = departmentManager;
        _subjectContactManager = subjectContactManager;
        _vHrSetPrsnStatusV2Manager = vHrSetPrsnStatusV2Manager;
        _tPASetCalendarEntryTypeV2Manager = tPASetCalendarEntryTypeV2Manager;
        _tHrCalendarLeaderApprV2Manager = tHrCalendarLeaderApprV2Manager;
        _vHrCalendarEntryTypeGroupManager = vHrCalendarEntryTypeGroupManager;
        _tHrSetOvertimeReasonManager = tHrSetOvertimeReasonManager;

        _unitOfWork = unitOfWork;
        _mapper = mapper;
        _authorizationManager = authorizationManager;
        _wFApiTimerecordClient = wFApiTimerecordClient;
        _tPaUserTemplateManager = tPaUserTemplateManager;
    }
    #endregion

    #region v2 Time Attendance V2

    /// <summary>Returns attendance rows filtered by department and ordered by worker; parses CurrentStatus/Activities JSON.</summary>
    public IEnumerable<TimeAttendance> GetAttendances(TimeRecordFilterRequest request, int userId)
    {
        // Resolves the caller's worker code and passes it, together with userId, to the manager
        // that produces the attendance rows.
        var userWorker = _thrPrsnManager.GetWorkerCodeByUserId(userId);
        var results = _tPACalendarV2Manager.GetAttendances(request, userWorker, userId);
        // A null or empty Departments list disables the department filter. filteredResults stays a
        // deferred query, so the loop below enumerates it once, and the returned sequence runs the
        // filter and sort again whenever the caller enumerates it.
        var filteredResults = results
            .Where(q => request.Departments == null || request.Departments.Count() == 0 || request.Departments.Contains(q.WorkerDept))
            .OrderBy(s => s.Worker);

        foreach (var record in filteredResults)
        {
            // Each parser catches its own exceptions, so malformed status JSON does not prevent
            // the activities from being parsed, and the reverse also holds.
            ParseCurrentStatusData(record);
            ParseActivitiesData(record);
        }

        return filteredResults;
    }

    /// <summary>Parses CurrentStatus JSON into CurrentStatusData; converts colors and icons. No-op when CurrentStatus is empty.</summary>
    private void ParseCurrentStatusData(TimeAttendance record)
    {
        // When CurrentStatus is empty, CurrentStatusData is left exactly as it was, not reset.
        if (string.IsNullOrEmpty(record.CurrentStatus))
            return;

        try
        {
            // DeserializeObject can return null, for example for the JSON text null, which is why
            // every step below checks CurrentStatusData again.
            record.CurrentStatusData = JsonConvert.DeserializeObject<CurrentStatusData>(record.CurrentStatus);

            // A numeric background color is converted into the separate ColorHex property, while
            // the text color below overwrites AnColorText itself. A non-numeric value leaves both
            // properties untouched.
            if (record.CurrentStatusData != null && !string.IsNullOrEmpty(record.CurrentStatusData.AnColorBack))
                if (int.TryParse(record.CurrentStatusData.AnColorBack, out var colorBack))
                    record.CurrentStatusData.ColorHex = TColorHelper.DelphiColorToHex(colorBack);

            if (record.CurrentStatusData != null && !string.IsNullOrEmpty(record.CurrentStatusData.AnColorText))
                if (int.TryParse(record.CurrentStatusData.AnColorText, out var colorText))
                    record.CurrentStatusData.AnColorText = TColorHelper.DelphiColorToHex(colorText);

            // The icon string is replaced in place by the IconHelper conversion, so the raw value
            // is no longer available after parsing.
            if (record.CurrentStatusData != null && !string.IsNullOrEmpty(record.CurrentStatusData.AcIconBinary))
                record.CurrentStatusData.AcIconBinary = IconHelper.ConvertIconToImageString(record.CurrentStatusData.AcIconBinary);
        }
        catch
        {
            // Any failure, including one from the color or icon helpers, discards the whole
            // object, even if some fields were already converted.
            record.CurrentStatusData = null;
        }
    }

    /// <summary>Parses Activities JSON into list of ActivityData; converts colors and icons. No-op when Activities is empty.</summary>
    private void ParseActivitiesData(TimeAttendance record)
    {
        // When Activities is empty, ActivitiesData keeps its previous value.
        if (string.IsNullOrEmpty(record.Activities))
            return;

        try
        {
            // A JSON null becomes an empty list, so the loop below never sees a null collection.
            record.ActivitiesData = JsonConvert.DeserializeObject<List<ActivityData>>(record.Activities) ?? new List<ActivityData>();

            foreach (var activity in record.ActivitiesData)
            {
                if (!string.IsNullOrEmpty(activity.AnColorBack))
                    if (int.TryParse(activity.AnColorBack, out var colorBack))
                        activity.ColorHex = TColorHelper.DelphiColorToHex(colorBack);

                if (!string.IsNullOrEmpty(activity.AnColorText))
                    if (int.TryParse(activity.AnColorText, out var colorText))
                        activity.AnColorText = TColorHelper.DelphiColorToHex(colorText);

                if (!string.IsNullOrEmpty(activity.AcIconBinary))
                    activity.AcIconBinary = IconHelper.ConvertIconToImageString(activity.AcIconBinary);
            }
        }
        catch
        {
            // On failure the activities become an empty list rather than null, unlike
            // CurrentStatusData, which becomes null.
            record.ActivitiesData = new List<ActivityData>();
        }
    }

    /// <summary>
    /// Returns the leave and overtime approval requests visible to the caller's worker code, mapped
    /// to CalendarApproveDto.
    /// </summary>
    public IEnumerable<CalendarApproveDto> GetCalendarApproveRequests(CalendarApproveRequest request, int userId)
    {
        var userWorker = _thrPrsnManager.GetWorkerCodeByUserId(userId);

        // With no sort column, the request is mutated to sort by RequestDateTime descending. A
        // caller-supplied SortColumn keeps its caller-supplied SortOrder.
        if (string.IsNullOrEmpty(request.SortColumn))
        {
            request.SortColumn = "RequestDateTime";
            request.SortOrder = PagingExtensions.SortOrderDesc;
        }

        var results = _tHrCalendarLeaderApprV2Manager.GetCalendarApproveRequests(request, userWorker);

        // Select is deferred, so the image helpers and the int.Parse below run only when the
        // caller enumerates the result.
        return results.Select(x =>
        {
            var dto = new CalendarApproveDto
            {
                AnQId = x.anQId,
                Worker = x.acWorker,
                Leader = x.acLeader,
                TypeOfRequest = x.acType,
                AbsenceType = x.AbsenceTypeName,
                DateTimeFrom = x.adDateStart,
                DateTimeTo = x.adDateEnd,
                WorkerComment = x.acNote,
                LeaderComment = x.acNoteLeader,
                Status = x.acStatus,
                RequestDateTime = x.adClaimTime,
                ProfilePicture = ImageHelper.GetOptimalSizeImage(x.AcPicture),
                Avatar = ImageHelper.GetWorkerLetterAvatar(x.acLeader, x.AcName, x.AcSurname)
            };
            // An empty AcOvertimeReason maps to null, and "3" maps to 3. A non-numeric value
            // throws FormatException at enumeration time, not inside this method.
            dto.OvertimeReason = string.IsNullOrEmpty(x.AcOvertimeReason)
                ? null
                : int.Parse(x.AcOvertimeReason);
            return dto;
        });
    }

    public List<EmployeeFilterDataDto> GetFilterDataEmployees(string search, bool setAvatar = false)
    {
        // The search is applied by the manager. Name falls back to the worker code only when both
        // name and surname are empty. Picture and avatar are computed only when setAvatar is true
        // and are otherwise string.Empty.
        return _vhrPrsnCalendarAuthoV2Manager.GetFilteredWorkers(search)
            .Select(x => new EmployeeFilterDataDto
            {
                Name = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : x.AcName,
                Surname = x.AcSurname,
                WorkerCode = x.AcWorker,
                ProfilePicture = setAvatar ? ImageHelper.GetOptimalSizeImage(x.AcPicture) : string.Empty,
                Avatar = setAvatar ? ImageHelper.GetWorkerLetterAvatar(x.AcWorker, x.AcName, x.AcSurname) : string.Empty,
                Active = x.AcActive
            })
            .ToList();
    }

    public List<EmployeeFilterDataDto> GetFilterDataLeaders(string search, bool setAvatar = false)
    {
        // Matches search case-insensitively as a substring of name, surname or worker code, and an
        // empty search keeps every active person. Unlike GetFilterDataEmployees, Name is not
        // replaced by the worker code, and the list is sorted by Name and then Surname.
        return _thrPrsnManager.GetActiveNoAuth()
            .Where(x => string.IsNullOrEmpty(search)
            || (!string.IsNullOrEmpty(x.AcName) && x.AcName.ToLower().Contains(search.ToLower()))
            || (!string.IsNullOrEmpty(x.AcSurname) && x.AcSurname.ToLower().Contains(search.ToLower()))
            || (!string.IsNullOrEmpty(x.AcWorker) && x.AcWorker.ToLower().Contains(search.ToLower())))
            .Select(x => new EmployeeFilterDataDto
            {
                Name = x.AcName,
                Surname = x.AcSurname,
                WorkerCode = x.AcWorker,
                ProfilePicture = setAvatar ? ImageHelper.GetOptimalSizeImage(x.AcPicture) : string.Empty,
                Avatar = setAvatar ? ImageHelper.GetWorkerLetterAvatar(x.AcWorker, x.AcName, x.AcSurname) : string.Empty,
                Active = x.AcActive
            })
            .OrderBy(x => x.Name).ThenBy(x => x.Surname)
            .ToList();
    }

    /// <summary>
    /// Builds the full grid payload: entry types, actual and planned records with icons, the
    /// caller's employee profile and the location-restriction flag. Footer totals are returned
    /// separately by GetFooterTotals.
    /// </summary>
    public TimeRecordAllData GetTimeRecordAllData(TimeRecordFilterRequest request, int userId)
    {
        // Must run first, because ResolveWorker, GetCalendarEntryType and SetRecordForMultipleDays
        // all resolve the user through GetUserId.
        _currentUserId = userId;

        // ResolveWorker returns string.Empty instead of null, so the worker != null checks below
        // succeed even when no worker was found, and the empty code is then passed on.
        var worker = ResolveWorker(request);
        // The restriction lookup is skipped for an empty worker code, which yields false.
        var isRestricted = !string.IsNullOrEmpty(worker) ? _thrPrsnManager.IsWorkerLocationRestricted(worker) : false;
        var recordsList = new List<TimeRecordResponse>();
        var plannedRecordsList = new List<TimeRecordResponse>();

        // Entry types are loaded once and used both for the record icons and for the EntryTypes
        // list in the response.
        IEnumerable<CalendarEntryType> calendarEntryTypesData = GetCalendarEntryType();
        TableData? gridSettings = GetTableData("TimeRecordsGrid");
        // Profile of the calling user, not of the worker being viewed. It is null when no user id
        // is set.
        PaEmployee? worker1 = _currentUserId.HasValue
            ? GetEmployeeById(_currentUserId.Value)
            : null;

        if (worker != null)
        {
            // Splits multi-day open records before the records are read, so that the generated
            // per-day records appear in the same response.
            SetRecordForMultipleDays(worker);
        }

        if (worker != null || request.Workers.Count() > 0)
        {
            // One manager call returns both the actual and the planned records for the filter.
            var times = _tPACalendarManager.GetTimeRecords(request, worker, userId);

            recordsList = times.TimeRecords.ToResponseModel().ToList();
            plannedRecordsList = times.PlannedTimeRecords.ToPlannedResponseModel().ToList();
            // Planned records are filtered against the actual ones before the icons are applied,
            // so icons are never set on rows that get dropped.
            plannedRecordsList = HandlePlannedRecordsFiltering(plannedRecordsList, recordsList, request);
            ApplyEntryTypeIcons(recordsList, calendarEntryTypesData);
            ApplyEntryTypeIcons(plannedRecordsList, calendarEntryTypesData);

        }

        // Only entry types whose Type is "6" are returned to the client, ordered by Order and then
        // SetOf. The full list is still used for the icons above.
        var entryTypesWithoutDayOff = calendarEntryTypesData
            .Where(et => et.Type == "6")
            .OrderBy(s => s.Order)
            .ThenBy(s => s.SetOf)
            .ToList();

        var result = new TimeRecordAllData
        {
            EntryTypes = entryTypesWithoutDayOff,
            FilterData = null,
            FooterData = null, // null = payroll total not included in this getData response (use getFooterTotals)
            GridSettings = gridSettings,
            TimeRecords = recordsList,
            PlannedTimeRecords = plannedRecordsList,
            Worker = worker1,
            IsRestricted = isRestricted
        };

        return result;
    }


    /// <summary>
    /// Returns the payroll totals for the filter. The planned, actual and considered minutes and
    /// the calendar totals are added only when a worker is resolved or requested.
    /// </summary>
    public TimeRecordTotal GetFooterTotals(TimeRecordFilterRequest request, int userId)
    {
        _currentUserId = userId;

        var worker = ResolveWorker(request);
        // The manager's totals object serves as the base that GetFooterData fills in and returns.
        var totalsData = GetPayrollWorkHours(request);

        // Only compute plus/considered when a worker is selected; otherwise payroll-only response.
        if (!string.IsNullOrEmpty(worker) || request.Workers.Count() > 0)
        {
            // Uses the same record pipeline as GetTimeRecordAllData, without splitting multi-day
            // records and without icons, which the totals do not need.
            var times = _tPACalendarManager.GetTimeRecords(request, worker, userId);
            var recordsList = times.TimeRecords.ToResponseModel().ToList();
            var plannedRecordsList = times.PlannedTimeRecords.ToPlannedResponseModel().ToList();
            plannedRecordsList = HandlePlannedRecordsFiltering(plannedRecordsList, recordsList, request);

            totalsData = GetFooterData(recordsList, plannedRecordsList, totalsData, request, worker);
        }

        // A null result from the manager becomes an empty totals object.
        return totalsData ?? new TimeRecordTotal();
    }

    public TimeRecordsFilterData GetFilterData()
    {
        // Both lookups are loaded without a search term.
        return new TimeRecordsFilterData
        {
            Departments = GetFilterDataDepartments(),
            WorkObligations = GetFilterDataWorkObligations("")
        };
    }

    public List<EmployeeFilterData> GetFilterDataPermissionEmployees()
    {
        // Reuses the employee lookup without avatars and joins name and surname with a space. A
        // worker with no names, for example code "W1", yields "W1 " because Name falls back to the
        // code and the empty surname still adds the separator.
        return GetFilterDataEmployees("").Select(x => new EmployeeFilterData
        {
            WorkerCode = x.WorkerCode,
            WorkerName = x.Name + " " + x.Surname
        }).ToList();
    }

    public List<EmployeeFilterData> GetFilterDataAllEmployees()
    {
        // Covers every active person without an authorization filter. WorkerName is "Name
        // Surname", or the worker code when both are empty.
        return _thrPrsnManager.GetActiveNoAuth()
            .Select(x => new EmployeeFilterData
            {
                WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : string.Format("{0} {1}", x.AcName, x.AcSurname),
                WorkerCode = x.AcWorker
            })
            .ToList();
    }

    public List<DepartmentFilterData> GetFilterDataDepartments()
    {
        var departments = _departmentManager.GetFilterDropdownData();
        return departments;
    }

    public List<DepartmentLookupItems> GetDepartments(string search)
    {
        // Only the subject code of each matching department is returned.
        return _departmentManager.GetDepartments(search)
        .Select(s => new DepartmentLookupItems
        {
            Subject = s.AcSubject,
        }).ToList();
    }

    public List<CostDriverLookupItems> GetCostDrivers(string search)
    {
        // Copies the cost driver fields one to one into lookup items, and the search is applied by
        // the manager.
        return _tPACalendarManager.GetCostDrivers(search)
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

    public IEnumerable<EmploymentStatusFilterData> GetEmploymentStatusLookup(string search = "")
    {
        // Searchable status lookup through the V2 manager. GetFilterDataEmploymentStatuses below
        // uses the older manager and takes no search term.
        return _vHrSetPrsnStatusV2Manager.GetFilterDropdownData(search)
            .Select(q => new EmploymentStatusFilterData
            {
                Name = q.AcName,
            })
            .ToList();
    }

    public List<EmploymentStatusFilterData> GetFilterDataEmploymentStatuses()
    {
        var employeeTypes = _vHrSetPrsnStatusManager.GetFilterDropdownData();
        return employeeTypes;
    }

    public List<WorkObligationFilterData> GetFilterDataWorkObligations(string search = "")
    {
        // Sorted by AcType before projection, and the entry type's AcSetOf becomes the filter
        // Code.
        return _tPASetCalendarEntryTypeV2Manager.GetFilterDropdownData(search).OrderBy(o => o.AcType)
            .Select(q => new WorkObligationFilterData
            {
                Name = q.AcName,
                Code = q.AcSetOf,
            }).ToList();
    }

    public List<CostDriversFilterData> GetFilterDataCostDrivers()
    {
        var costDrivers = _tPACalendarManager.GetCostDrvFilterDropdownData();
        return costDrivers;
    }

    /// <summary>
    /// Saves a record for the calling user's own worker code. A new record (AnQId 0) closes any
    /// open record and starts at the server time. Returns the saved record, or null on validation
    /// failure or on any exception.
    /// </summary>
    public TimeRecord? AddNewRecord(TimeRecord timeRecord, int userId)
    {
        try
        {
            _currentUserId = userId;

            // Always use server session date for open/automatic records – client date can be wrong.
            DateTime sessionStart = DateTime.Now;
            // Drops the sub-second part of the server time, so 10:15:30.789 becomes 10:15:30. The
            // same value is used to finish open records and to start the new one.
            DateTime sessionDateStart = new DateTime(sessionStart.Year, sessionStart.Month, sessionStart.Day, sessionStart.Hour, sessionStart.Minute, sessionStart.Second);

            // The worker comes from the caller's user id, never from the submitted record.
            string? worker = GetWorkerCode();

            // Only the time-of-day values are compared, and only when an end date is present. A
            // start of 17:00 with an end of 08:00 is rejected even if the end date is a later day.
            if (timeRecord.DateEnd.HasValue && timeRecord.TimeStart > timeRecord.TimeEnd)
            {
                return null;
            }

            if (string.IsNullOrEmpty(worker))
            {
                return null;
            }

            if (timeRecord.SaveManualRecord)
            {
                // The overlap window runs from the session time to 23:59:59 today. At 10:15:30,
                // every overlapping record of this worker between 10:15:30 and the end of the day
                // is deleted before the save.
                var overlapCheck = _tPACalendarManager.GetCalendarOverlapCheck(timeRecord.AnQId, worker, sessionDateStart, DateTime.Today.AddDays(1).AddSeconds(-1)).ToList();

                foreach (var record in overlapCheck)
                {
                    _tPACalendarManager.Delete(record.AnQId);
                }
            }

            // AnQId 0 marks a new record: open records are finished at the session time before it
            // starts, so the worker never has two running records. Existing records keep the
            // DateStart sent by the client.
            if (timeRecord.AnQId == 0)
            {
                _tPACalendarManager.FinishOpenRecords(worker, userId, sessionDateStart);
                // Open/automatic record uses session time only – never client values.
                timeRecord.DateStart = sessionDateStart;
            }
            
            var output = _tPACalendarManager.Save(timeRecord, worker, userId);

            // A single commit covers the deletions, the finishing of open records and the save.
            _unitOfWork.Save();
            return output;
        }
        catch (Exception)
        {
            // Exceptions yield the same null as validation failures, so callers cannot tell the
            // two apart.
            return null;
        }
    }

    /// <summary>
    /// Creates the same record for several workers at once. The worker list is resolved by
    /// permission or by authorization before overlapping records are deleted and the records are
    /// added.
    /// </summary>
    public StatusResponse EnterNewRecord(TimeRecord timeRecord, int userId)
    {
        try
        {
            _currentUserId = userId;

            // Смешани режим: само "tout le monde" от UI → селектираме според правата
            if (timeRecord.Workers != null &&
                timeRecord.Workers.Count() == 1 &&
                string.IsNullOrEmpty(timeRecord.Workers.First()))
            {
                var currentWorkerCode = GetWorkerCode();
                // HasPermission requires the CanUpdate flag on the named function, so read access
                // alone does not count.
                var hasVsi = HasPermission(userId, "HRKEDLVCDOPUSTPREGLED");
                var hasAll = HasPermission(userId, "HRKEDELAVCIDOPUSTPREGLED");
                if (hasVsi && hasAll)
                {
                    var activeWorkers = _thrPrsnManager.GetActiveNoAuth().ToList();
                    timeRecord.Workers = activeWorkers.Select(x => x.AcWorker).ToList();
                }
                else if (hasAll)
                {
                    var activeWorkers = _thrPrsnManager.GetActiveNoAuth()
                        .Where(x => x.AcWorker != currentWorkerCode)
                        .ToList();
                    timeRecord.Workers = activeWorkers.Select(x => x.AcWorker).ToList();
                }
                else if (hasVsi)
                {
                    timeRecord.Workers = new List<string> { currentWorkerCode };
                }
                else
                {
                    return new StatusResponse
                    {
                        Status = false,
                        Message = "You don't have permission to add time records"
                    };
                }
            }
            else if (timeRecord.Workers == null || !timeRecord.Workers.Any())
            {
                // Празен списък: селектираме всички упълномощени
                var allAuthorizedWorkers = _vhrPrsnCalendarAuthoV2Manager.GetAllAuthorizedWorkers()
                    .Select(x => x.AcWorker).ToList();

                if (!allAuthorizedWorkers.Any())
                {
                    return new StatusResponse
                    {
                        Status = false,
                        Message = "You don't have permission to add time records"
                    };
                }

                timeRecord.Workers = allAuthorizedWorkers;
            }

            // Overlaps are checked per worker over the record's own DateStart and DateEnd, and
            // every overlapping record is deleted before the new records are added.
            if (timeRecord.SaveManualRecord)
            {
                foreach (var worker in timeRecord.Workers)
                {
                    var overlapCheck = _tPACalendarManager.GetCalendarOverlapCheck(timeRecord.AnQId, worker, timeRecord.DateStart, timeRecord.DateEnd).ToList();

                    foreach (var record in overlapCheck)
                    {
                        _tPACalendarManager.Delete(record.AnQId);
                    }
                }
            }

            // The manager receives the whole record with the resolved Workers list and creates the
            // entries from it.
            _tPACalendarManager.AddNewRecords(timeRecord);

            _unitOfWork.Save();
            return StatusResponse.Ok();
        }
        catch (Exception ex)
        {
            // Unlike AddNewRecord, the exception message is returned to the caller.
            return new StatusResponse
            {
                Status = false,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// Same validation and overlap deletion as AddNewRecord, but the overlap window and the saved
    /// dates come from the client record, and open records are not finished.
    /// </summary>
    public TimeRecord? EditRecord(TimeRecord timeRecord, int userId)
    {
        try
        {
            _currentUserId = userId;

            string? worker = GetWorkerCode();

            if (timeRecord.DateEnd.HasValue && timeRecord.TimeStart > timeRecord.TimeEnd)
            {
                return null;
            }

            if (string.IsNullOrEmpty(worker))
            {
                return null;
            }

            if (timeRecord.SaveManualRecord)
            {
                var overlapCheck = _tPACalendarManager.GetCalendarOverlapCheck(timeRecord.AnQId, worker, timeRecord.DateStart, timeRecord.DateEnd).ToList();

                foreach (var record in overlapCheck)
                {
                    _tPACalendarManager.Delete(record.AnQId);
                }
            }
            var output = _tPACalendarManager.Save(timeRecord, worker, userId);

            _unitOfWork.Save();
            return output;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Ends every open record of the caller at the current server time, truncated to whole seconds.
    /// When the caller has no worker code, nothing is saved and the result is still Ok.
    /// </summary>
    public StatusResponse StopRecord(int userId)
    {
        _currentUserId = userId;

        string? worker = GetWorkerCode();

        if (!string.IsNullOrEmpty(worker))
        {
            DateTime now = DateTime.Now;
            DateTime dateEnd = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            _tPACalendarManager.FinishOpenRecords(worker, userId, dateEnd);
            _unitOfWork.Save();
        }
        return StatusResponse.Ok();
    }

    public StatusResponse CopyRecord(int anQId)
    {
        // Copies the record by id and commits. No ownership or permission check happens here.
        _tPACalendarManager.Copy(anQId);
        _unitOfWork.Save();

        return StatusResponse.Ok();
    }

    public StatusResponse DeleteRecord(int anQId)
    {
        // Deletes by id and commits. No ownership or permission check happens here.
        _tPACalendarManager.Delete(anQId);
        _unitOfWork.Save();

        return StatusResponse.Ok();
    }

    /// <summary>
    /// Bulk-deletes records for a date range and type after resolving workers and checking
    /// permissions, and commits only if the manager reports that something was deleted.
    /// </summary>
    public StatusResponse DeleteRecordsByCriterium(TimeRecord model, int userId)
    {
        // All three criteria are required. Without them no worker resolution or permission check
        // runs.
        if (!model.DateStart.HasValue || !model.DateEnd.HasValue || string.IsNullOrEmpty(model.Type))
        {
            return new StatusResponse
            {
                Status = false,
                Message = "Required fields (start date, end date, type) must be provided"
            };
        }

        // A null or empty worker list means every authorized worker, the same rule used by
        // EnterNewRecord.
        if (model.Workers == null || !model.Workers.Any())
        {
            var allAuthorizedWorkers = _vhrPrsnCalendarAuthoV2Manager.GetAllAuthorizedWorkers()
                .Select(x => x.AcWorker)
                .ToList();

            if (!allAuthorizedWorkers.Any())
            {
                return new StatusResponse
                {
                    Status = false,
                    Message = "No authorized workers found"
                };
            }

            model.Workers = allAuthorizedWorkers;
        }

        // The full date-times are compared. Start 14:00 and end 09:00 on the same day produce the
        // time message, and dates on different days produce the date message.
        if (model.DateStart > model.DateEnd)
        {
            var message = model.DateStart.Value.Date == model.DateEnd.Value.Date
                ? "Start time must be less than end time"
                : "Start date must be less than end date";
            return new StatusResponse { Status = false, Message = message };
        }

        bool hasPermission;
        // The request counts as self only when the list holds exactly the caller's worker code.
        // Self and other requests check different permission names, and absence deletions use a
        // different pair from ordinary record deletions.
        if (model.IsAbsence)
        {
            var userWorkerCode = _thrPrsnManager.GetWorkerCodeByUserId(userId);
            var isDelovnaPrisotnostSelf = model.Workers.Count() == 1 && model.Workers.Contains(userWorkerCode);
            hasPermission = isDelovnaPrisotnostSelf
                ? HasPermission(userId, "HRKEDLVCDOPUSTPREGLED")
                : HasPermission(userId, "HRKEDELAVCIDOPUSTPREGLED");
        }
        else
        {
            var userWorkerCode = _thrPrsnManager.GetWorkerCodeByUserId(userId);
            var isOwnCalendarSelf = model.Workers.Count() == 1 && model.Workers.Contains(userWorkerCode);
            hasPermission = isOwnCalendarSelf
                ? HasPermission(userId, "HRKEDLVCDELCASDEJ")
                : HasPermission(userId, "HRKEDELAVCIDELCASDEJ");
        }

        if (!hasPermission)
        {
            return new StatusResponse
            {
                Status = false,
                Message = "You don't have permission to delete these records"
            };
        }

        // Returns whether anything matched. False skips the commit and is reported as no matching
        // records.
        bool deleted = _tPACalendarManager.DeleteRecords(model);

        if (deleted)
        {
            _unitOfWork.Save();
            return StatusResponse.Ok();
        }

        return new StatusResponse
        {
            Status = false,
            Message = "No records found matching the criteria"
        };
    }
    #endregion
    #region --- helper functions

    /// <summary>
    /// With IsWorkerFromAttendence, the first requested worker is used (empty if the list is null
    /// or empty); otherwise the caller's worker code is used. The result is never null.
    /// </summary>
    private string ResolveWorker(TimeRecordFilterRequest request)
    {
        return request.IsWorkerFromAttendence ? request.Workers?.FirstOrDefault() ?? string.Empty : GetWorkerCode() ?? string.Empty;
    }
    /// <summary>
    /// Can return null when the resolved user id has no person record.
    /// </summary>
    private string GetWorkerCode()
    {
        int currentUserId = GetUserId();
        string? worker = _thrPrsnManager.GetWorkerCodeByUserId(currentUserId);
        return worker;
    }
    /// <summary>
    /// Resolution order is the stored _currentUserId, then the thread principal's name parsed as an
    /// int, then 0 when there is no principal, identity or name. A non-numeric name throws
    /// FormatException.
    /// </summary>
    private int GetUserId()
    {
        if (_currentUserId.HasValue)
        {
            return _currentUserId.Value;
        }

        var name = System.Threading.Thread.CurrentPrincipal?.Identity?.Name;
        if (name == null)
        {
            return 0;
        }
        return int.Parse(name);
    }
    /// <summary>
    /// Builds the caller's entry type list: active types only, marked with the running record's
    /// state, with order and visibility taken from the user's calendar settings, and sorted.
    /// </summary>
    private IEnumerable<CalendarEntryType> GetCalendarEntryType()
    {
        // Only active entry types are used
        var calendarEntryTypesData = _tPASetCalendarEntryTypeManager.GetEntryTypesFiltered(null, null, null, "T", null).ToResponseModels().Where(x => x.AcActive == "T").ToList();
        var calendarSettingsData = _tpaUserCalendarSettManager.GetCalendarSettingsByUserId(GetUserId()).ToList();
        var workerCode = GetWorkerCode();
        // When the caller has no worker code, this default object is kept, and its CalendarType is
        // compared against every entry type below.
        var openRecord = new TimeRecordOpenRecordType();
        if (workerCode != null)
        {
            openRecord = _tPACalendarManager.GetOpenType(workerCode);
        }
        foreach (var item in calendarEntryTypesData)
        {
            // Only the entry type matching the open record's calendar type receives InProgress and
            // the elapsed Milliseconds.
            if (openRecord.CalendarType == item.SetOf)
            {
                item.InProgress = openRecord.InProgress;
                item.Milliseconds = openRecord.Milliseconds;
            }
            // Settings are matched by AnTypeId against the entry type's AnQid. A type with no
            // setting is shown and keeps its own Order.
            var calendarSettings = calendarSettingsData.FirstOrDefault(s => s.AnTypeId == item.AnQid);
            if (calendarSettings != null)
            {
                item.Order = calendarSettings?.AnOrder;
                item.Show = calendarSettings?.AcShow == "T";
            }
            else
            {
                item.Show = true;
            }
        }
        // Types without an Order sort before ordered ones, because the default comparer places
        // null values first. Ties are broken by SetOf.
        var sortedData = calendarEntryTypesData.OrderBy(s => s.Order).ThenBy(s => s.SetOf).ToList();
        return sortedData;
    }

    /// <summary>
    /// Get active calendar entry type for a user
    /// </summary>
    /// <param name="userId">User ID</param>
    /// <returns>Active calendar entry type or null if no active record</returns>
    public CalendarEntryType? GetActiveCalendarEntryType(int userId)
    {
        var worker = _thrPrsnManager.GetWorkerCodeByUserId(userId);
        if (string.IsNullOrEmpty(worker))
        {
            return null;
        }

        var openRecord = _tPACalendarManager.GetOpenType(worker);
        if (openRecord == null || string.IsNullOrEmpty(openRecord.CalendarType))
        {
            return null;
        }

        // Get active calendar entry types with type "6"
        var calendarEntryTypesData = _tPASetCalendarEntryTypeManager.GetEntryTypeModels("6").Where(x => x.AcActive == "T").ToList();
        
        var activeType = calendarEntryTypesData.FirstOrDefault(t => t.SetOf == openRecord.CalendarType);
        if (activeType != null)
        {
            activeType.InProgress = openRecord.InProgress;
            activeType.Milliseconds = openRecord.Milliseconds;

            // The same settings rule as in GetCalendarEntryType applies: a missing setting means
            // shown, and the stored order is used when a setting exists.
            var calendarSettingsData = _tpaUserCalendarSettManager.GetCalendarSettingsByUserId(userId);
            var calendarSettings = calendarSettingsData.FirstOrDefault(s => s.AnTypeId == activeType.AnQid);
            if (calendarSettings != null)
            {
                activeType.Order = calendarSettings?.AnOrder;
                activeType.Show = calendarSettings?.AcShow == "T";
            }
            else
            {
                activeType.Show = true;
            }
        }

        return activeType;
    }
    /// <summary>
    /// Uses the first requested worker when it is non-empty, otherwise the caller. Unlike
    /// ResolveWorker, IsWorkerFromAttendence is ignored, so Workers ["", "W2"] still falls back to
    /// the caller.
    /// </summary>
    private TimeRecordTotal GetPayrollWorkHours(TimeRecordFilterRequest request)
    {
        var worker = request.Workers.Count() > 0 && !string.IsNullOrEmpty(request.Workers[0]) ? request.Workers[0] : GetWorkerCode();

        return _tPACalendarManager.GetTotals(request, worker);
    }
    private TableData? GetTableData(string gridName)
    {
        return null;
    }
    /// <summary>
    /// Maps the person record of the user to PaEmployee with AutoMapper, or returns null when none
    /// exists.
    /// </summary>
    private PaEmployee? GetEmployeeById(int userId)
    {
        var employee = _thrPrsnManager.GetWorkerByUserId(userId);
        if (employee != null)
        {
            return _mapper.Map<PaEmployee>(employee);
        }
        return null;
    }
    /// <summary>
    /// Splits open records that started on earlier days. Each one is closed at 23:59:59 of its
    /// start day, and the newest one is continued with one record per following day, the last of
    /// which is left open. Errors are swallowed so that loading the grid still succeeds.
    /// </summary>
    private void SetRecordForMultipleDays(string worker) {
        try {
            var otherRecords = _tPACalendarManager.GetOpenRecords(worker);
            if (otherRecords != null)
            {
                // go through all res
                foreach (var item in otherRecords)
                {
                    // Only the start date matters here. A record started yesterday at 08:00 is
                    // closed yesterday at 23:59:59, and one started today is left unchanged.
                    DateTime dateStart = item.AdDateStart!.Value.Date;
                    if (dateStart < DateTime.Now.Date)
                    {
                        // Use calendar day in server time: end of that day (23:59:59)
                        var dateEnd = new DateTime(dateStart.Year, dateStart.Month, dateStart.Day, 23, 59, 59);

                        TimeRecord record = new TimeRecord
                        {
                            DateEnd = dateEnd,
                            TimeStart = item.AdDateStart!.Value.TimeOfDay,
                            TimeEnd = dateEnd.TimeOfDay,
                            AnQId = item.AnQId,
                            CalendarId = item.AcCalendarID,
                            Department = item.AcDept,
                            Type = item.AcType2,
                            Worker = item.AcWorker,
                            DateStart = item.AdDateStart,
                            CostDrv = item.AcCostDrv
                        };


                        // The record keeps its AnQId, so Save updates the existing entry instead
                        // of adding a new one.
                        _tPACalendarManager.Save(record, worker, GetUserId());
                    }
                }

                // get last one and start new record
                var last = otherRecords.OrderBy(x => x.AnQId).LastOrDefault();
                if (last != null)
                {

                    DateTime dateStart = last.AdDateStart!.Value.Date;
                    if (dateStart < DateTime.Now.Date)
                    {
                        // Calendar days from start date to today
                        var today = DateTime.Now.Date;
                        // Counts whole calendar days. For a record started at 08:00 on day D and
                        // today D+3, the count is 3: D+1 and D+2 run from 00:00:00 to 23:59:59,
                        // and D+3 starts at 00:00:00 with no end.
                        int numberOfRecordsToAdd = (int)(today - dateStart).TotalDays;
                        List<TimeRecord> timeRecords = new List<TimeRecord>();
                        // Previous-day record ends at end of its calendar day (23:59:59 same day)
                        var prevRecordEnd = new DateTime(dateStart.Year, dateStart.Month, dateStart.Day, 23, 59, 59);
                        // Open records are read again after the closing saves and used only to
                        // skip generated records whose start equals an existing open record's
                        // start.
                        var openRecords = _tPACalendarManager.GetOpenRecords(worker);
                        for (int i = 0; i < numberOfRecordsToAdd; i++)
                        {
                            var newRecord = new TimeRecord
                            {
                                Department = last.AcDept,
                                Type = last.AcType2,
                                Worker = last.AcWorker,
                                CostDrv = last.AcCostDrv,
                                AnId = 0,
                                AnQId = 0,
                                SaveManualRecord = true
                            };
                            // The last iteration is checked first, so with a count of 1 the single
                            // record starts at prevRecordEnd plus one second, which is midnight
                            // after the start day, and stays open.
                            if (i + 1 == numberOfRecordsToAdd)
                            {
                                if (timeRecords.Count() < 1)
                                {
                                    newRecord.DateStart = prevRecordEnd.AddSeconds(1);
                                }
                                else
                                {
                                    // Each later start is the previous generated end plus one
                                    // second, so the records chain without gaps. The index assumes
                                    // every earlier iteration added its record.
                                    newRecord.DateStart = timeRecords[i - 1].DateEnd!.Value.AddSeconds(1);
                                }
                                newRecord.DateEnd = null;

                            }
                            else if (i == 0)
                            {
                                // first ongoing record = prevRecordEnd + 1s → start = DateEnd − 23:59:59
                                newRecord.DateStart = prevRecordEnd.AddSeconds(1);
                                // prevRecordEnd plus one day is 23:59:59 of the following day, so
                                // the first generated record covers exactly that whole day.
                                newRecord.DateEnd = prevRecordEnd.AddDays(1);
                            }
                            else
                            {
                                newRecord.DateStart = timeRecords[i - 1].DateEnd!.Value.AddSeconds(1);
                                newRecord.DateEnd = timeRecords[i - 1].DateEnd!.Value.AddDays(1);
                            }

                            newRecord.Date = newRecord.DateStart;
                            newRecord.TimeStart = newRecord.DateStart!.Value.TimeOfDay;
                            // Only the final, open record has no DateEnd, and its TimeEnd is left
                            // unset.
                            if(newRecord.DateEnd != null)
                            {
                                newRecord.TimeEnd = newRecord.DateEnd!.Value.TimeOfDay;
                            }

                            if (openRecords == null || !openRecords.Any(x => x.AdDateStart == newRecord.DateStart))
                            {
                                timeRecords.Add(newRecord);
                            }
                        }
                        foreach (var item in timeRecords)
                        {
                            _tPACalendarManager.Add(item);
                        }
                        // The one commit in this method runs after all generated records are
                        // added.
                        _unitOfWork.Save();
                    }
                }
            }
        }
        catch (Exception)
        {
            return;
        }
    }
    /// <summary>
    /// Applies only when a department filter is set: planned records are kept only on dates that
    /// also have an actual record. With actual rows on Monday and Tuesday and plans for Monday to
    /// Friday, only Monday and Tuesday remain. Null inputs are returned unchanged.
    /// </summary>
    private static List<TimeRecordResponse> HandlePlannedRecordsFiltering(
    List<TimeRecordResponse>? plannedRecords,
    List<TimeRecordResponse>? timeRecords,
    TimeRecordFilterRequest request)
    {
        if (request.Departments != null && request.Departments.Count() > 0 && plannedRecords != null && timeRecords != null)
        {
            plannedRecords = plannedRecords
                .Where(p => p.DateStart.HasValue && timeRecords.Any(t => t.DateStart.HasValue && t.DateStart.Value.Date == p.DateStart.Value.Date))
                .ToList();
        }
        return plannedRecords;
    }

    /// <summary>
    /// Sets IconBinary and IconName on time records from the given entry types (by TypeCode, then by ET).
    /// </summary>
    private static void ApplyEntryTypeIcons(IList<TimeRecordResponse> records, IEnumerable<CalendarEntryType>? calendarEntryTypesData)
    {
        var list = calendarEntryTypesData?.ToList() ?? new List<CalendarEntryType>();
        var byTypeCode = list
            .Where(et => !string.IsNullOrEmpty(et.SetOf))
            .GroupBy(et => et.SetOf)
            .ToDictionary(g => g.Key, g => g.First());
        var byEt = list
            .Where(et => !string.IsNullOrEmpty(et.Et))
            .GroupBy(et => et.Et)
            .ToDictionary(g => g.Key, g => g.First());

        foreach (var t in records)
        {
            CalendarEntryType? et = null;
            // TypeCode is tried first, and ET is consulted only when TypeCode is empty or
            // unmatched.
            if (!string.IsNullOrEmpty(t.TypeCode) && byTypeCode.TryGetValue(t.TypeCode, out var byCode))
                et = byCode;
            else if (!string.IsNullOrEmpty(t.ET) && byEt.TryGetValue(t.ET, out var byEtKey))
                et = byEtKey;

            if (et != null)
            {
                // A binary icon takes precedence and clears the icon name, so a record never
                // carries both. An entry type with neither leaves the record's icon fields
                // untouched.
                if (!string.IsNullOrEmpty(et.IconBinary))
                {
                    t.IconBinary = et.IconBinary;
                    t.IconName = null;
                }
                else if (!string.IsNullOrEmpty(et.Icon))
                {
                    t.IconName = et.Icon;
                    t.IconBinary = null;
                }
            }
        }
    }

    /// <summary>
    /// Fills the footer on top of the payroll totals: planned, actual and considered minutes, their
    /// difference, period totals from the person calendar and current-year totals. The passed
    /// object is modified and returned.
    /// </summary>
    private TimeRecordTotal GetFooterData(
    IEnumerable<TimeRecordResponse> items,
    IEnumerable<TimeRecordResponse> plannedItems,
    TimeRecordTotal totalData,
    TimeRecordFilterRequest request,
    string? workerCode)
    {
        // Planned time is stored on every record of a day, so one value per day is taken. Two
        // Monday records with 480 each and one Tuesday record with 480 give 960.
        totalData.Planned = items
            .Where(s => s.DateStart.HasValue)
            .GroupBy(s => s.DateStart!.Value.Date)
            .Select(s => s.FirstOrDefault()?.PlannedForDayTimeMin ?? 0)
            .Sum(s => s);

        // Adds the planned minutes for days that have no actual record at all, again one value per
        // day, so days with actual records are not counted twice.
        totalData.Planned += plannedItems
            .Where(s => s.DateStart.HasValue && !items.Where(x => x.DateStart!.Value.Date == s.DateStart!.Value.Date).Any())
            .GroupBy(s => s.DateStart!.Value.Date)
            .Select(s => s.FirstOrDefault()?.PlannedForDayTimeMin ?? 0)
            .Sum(s => s);

        // Records whose CalendarId is "200" are excluded from both the actual and the considered
        // sums.
        totalData.Actual = items
            .Where(s => s.CalendarId != "200")
            .Sum(s => s.ActualTimeMin);

        totalData.Considered = items
          .Where(s => s.CalendarId != "200")
          .Sum(s => s.ConsideredTimeMin);

        // Considered minus planned, so 900 considered against 960 planned gives -60.
        totalData.Saldo = totalData.Considered - totalData.Planned;

        // A default DateTime means the filter date was not set, and in that case the period totals
        // from the person calendar are skipped.
        if (!string.IsNullOrEmpty(workerCode) && request.DateStart != default && request.DateEnd != default)
        {
            var personCalendarTotal = GetPersonCalendarTotal(workerCode, request.DateStart.Date, request.DateEnd.Date);
            if (personCalendarTotal != null)
            {
                totalData.OvertimeMin = personCalendarTotal.AnOvertimeMin ?? 0;
                totalData.AcTotalPlan = personCalendarTotal.AcTotalPlan;
                totalData.AcTotal = personCalendarTotal.AcTotal;
                totalData.AcTotalValid = personCalendarTotal.AcTotalValid;
                totalData.AcTotalAbsence = personCalendarTotal.AcTotalAbsence;
                totalData.AcOvertime = personCalendarTotal.AcOvertime;
                totalData.AcSaldo = personCalendarTotal.AcSaldo;
            }
        }
        // Year totals: current calendar year, from 1.1. to 31.12.
        if (!string.IsNullOrEmpty(workerCode))
        {
            var currentYear = DateTime.Now.Year;
            var yearDateFrom = new DateTime(currentYear, 1, 1);
            var yearDateTo = new DateTime(currentYear, 12, 31);
            var personCalendarYearTotal = GetPersonCalendarTotal(workerCode, yearDateFrom, yearDateTo);
            if (personCalendarYearTotal != null)
            {
                totalData.YearAcTotalPlan = personCalendarYearTotal.AcTotalPlan;
                totalData.YearAcTotal = personCalendarYearTotal.AcTotal;
                totalData.YearAcSaldo = personCalendarYearTotal.AcSaldo;
            }
        }
        return totalData;
    }

    /// <summary>
    /// Sets AcSaldo on the totals from the person calendar total for the filter date range.
    /// </summary>
    private void ApplyUserSaldoFromCalendarTotal(
        TimeRecordTotal totalsData,
        string? workerCode,
        TimeRecordFilterRequest request)
    {
        if (string.IsNullOrEmpty(workerCode) || request.DateStart == default || request.DateEnd == default)
        {
            return;
        }
        var personCalendarTotal = GetPersonCalendarTotal(workerCode, request.DateStart.Date, request.DateEnd.Date);
        if (personCalendarTotal != null)
        {
            totalsData.AcSaldo = personCalendarTotal.AcSaldo;
        }
    }

    private PersonCalendarTotalResult? GetPersonCalendarTotal(string workerCode, DateTime dateFrom, DateTime dateTo)
    {
        return _tPACalendarManager.GetPersonCalendarTotal(workerCode, dateFrom, dateTo);
    }

    /// <summary>
    /// Formats minutes as hours and zero-padded minutes, so 125 becomes "2:05". N0 adds the
    /// culture's group separator to large hour counts.
    /// </summary>
    private string DisplayTimeFormat(int minutes)
    {
        return $"{minutes / 60:N0}:{(minutes % 60):D2}";
    }

    /// <summary>
    /// Checks only the first worker in the list and deletes the overlaps without committing, so the
    /// caller must call _unitOfWork.Save.
    /// </summary>
    private void HandleOverlappingRecords(TimeRecord timeRecord)
    {
        var overlapCheck = _tPACalendarManager.GetCalendarOverlapCheck(timeRecord.AnQId, timeRecord.Workers.FirstOrDefault(), timeRecord.DateStart, timeRecord.DateEnd).ToList();
        foreach (var record in overlapCheck)
        {
            _tPACalendarManager.Delete(record.AnQId);
        }
    }

    public string? GetWorkerCodeById(int userId)
    {
        var workerCode = _thrPrsnManager.GetWorkerCodeByUserId(userId);
        return workerCode;
    }

    public int? GetUserIdByWorkerCode(string workerCode)
    {
        // Takes the user id of the first person record with this code, or null when none exists.
        var user = _thrPrsnManager.GetByWorker(workerCode).FirstOrDefault();
        return user?.AnUserId;
    }

    /// <summary>
    /// Totals for an explicit worker code, not the caller. An empty code or a null manager result
    /// yields an empty totals object, and AcSaldo is then taken from the person calendar for the
    /// filter range.
    /// </summary>
    public TimeRecordTotal GetUserTotals(TimeRecordFilterRequest request, string workerCode)
    {
        if (string.IsNullOrEmpty(workerCode))
            return new TimeRecordTotal();
        var totalsData = _tPACalendarManager.GetTotals(request, workerCode);
        if (totalsData == null)
            return new TimeRecordTotal();
        ApplyUserSaldoFromCalendarTotal(totalsData, workerCode, request);
        return totalsData;
    }

    public string? GetWorkerContactById(int userId)
    {
        // Returns the subject code of the user's contact, or null when no contact exists.
        var subject = _subjectContactManager.GetContactByUserId(userId);
        return subject?.AcSubject;
    }

    public string? GetWorkerContact(string worker)
    {
        var subject = _subjectContactManager.GetContactForSubject(worker);
        return subject?.AcSubject;
    }

    public List<string> GetLeaders(string worker)
    {
        // Leaders are read from the worker group, and their acWorkerDest codes are returned.
        var leaders = _vhrPrsnWorkerGroupManager.GetLeadersList(worker);

        // Check if leaders are not null and return them as a list
        if (leaders != null && leaders.Any())
        {
            return leaders.Select(x => x.acWorkerDest).ToList();
        }

        // If no leaders are found, return an empty list
        return new List<string>();
    }

    /// <summary>
    /// Returns the overlapping records for every listed worker, concatenated in list order. The
    /// record's Workers list is mutated when it is filled with all authorized workers.
    /// </summary>
    public List<TimeRecordResponse> OverlapCheck(TimeRecord timeRecord)
    {
        // Use all authorized workers if list is null or empty
        if (timeRecord.Workers == null || !timeRecord.Workers.Any())
        {
            var allAuthorizedWorkers = _vhrPrsnCalendarAuthoV2Manager.GetAllAuthorizedWorkers()
                .Select(x => x.AcWorker)
                .ToList();
            
            if (!allAuthorizedWorkers.Any())
            {
                return new List<TimeRecordResponse>();
            }
            
            timeRecord.Workers = allAuthorizedWorkers;
        }

        var allOverlaps = new List<TimeRecordResponse>();
        
        foreach (var worker in timeRecord.Workers)
        {
            // ProjectTo maps the manager's query into TimeRecordResponse, and ToList runs it once
            // per worker.
            var overlaps = _mapper.ProjectTo<TimeRecordResponse>(_tPACalendarManager.GetCalendarOverlapCheck(timeRecord.AnQId, worker, timeRecord.DateStart, timeRecord.DateEnd)).ToList();
            allOverlaps.AddRange(overlaps);
        }
        
        return allOverlaps;
    }

    #endregion
    #region --- HasPermission

    /// <summary>
    /// Looks up the user's claims in the "DefaultPermissions" set and takes the first one whose
    /// Function equals the name. A missing claim, or one without CanUpdate, gives false.
    /// </summary>
    private bool HasPermission(int userId, string permission)
    {
        var permissions = _authorizationManager.GetClaims(userId, "DefaultPermissions");
        var userPermissions = permissions.FirstOrDefault(p => p.Function == permission);

        return userPermissions is not null && userPermissions.CanUpdate;
    }
    #endregion

    #region  V2.
    // Method to create a form template request
    public async Task<AbsencePassResponse?> AddNewAbsence(TimeRecord timeRecord, int userId, object wfUserData)
    {
        try
        {
            _currentUserId = userId;

            // Смешани режим: само "tout le monde" от UI → селектираме според правата
            if (timeRecord.Workers != null &&
                timeRecord.Workers.Count() == 1 &&
                string.IsNullOrEmpty(timeRecord.Workers.First()))
            {
                var currentWorkerCode = GetWorkerCode();
                var hasVsi = HasPermission(userId, "HRKEDLVCDOPUSTPREGLED");
                var hasAll = HasPermission(userId, "HRKEDELAVCIDOPUSTPREGLED");
                if (hasVsi && hasAll)
                {
                    var activeWorkers = _thrPrsnManager.GetActiveNoAuth().ToList();
                    timeRecord.Workers = activeWorkers.Select(x => x.AcWorker).ToList();
                }
                else if (hasAll)
                {
                    var activeWorkers = _thrPrsnManager.GetActiveNoAuth()
                        .Where(x => x.AcWorker != currentWorkerCode)
                        .ToList();
                    timeRecord.Workers = activeWorkers.Select(x => x.AcWorker).ToList();
                }
                else if (hasVsi)
                {
                    timeRecord.Workers = new List<string> { currentWorkerCode };
                }
                else
                {
                    // Unlike EnterNewRecord, a refused permission returns null instead of a
                    // message.
                    return null;
                }
            }
            else if (timeRecord.Workers == null || !timeRecord.Workers.Any())
            {
                // empty list → select all authorized workers
                var allAuthorizedWorkers = _vhrPrsnCalendarAuthoV2Manager.GetAllAuthorizedWorkers()
                    .Select(x => x.AcWorker)
                    .ToList();

                if (!allAuthorizedWorkers.Any())
                {
                    return null;
                }

                timeRecord.Workers = allAuthorizedWorkers;
            }

            // All workers go into one comma-separated form field, so ["A1", "B2"] becomes "A1,B2".
            string worker = string.Join(",", timeRecord.Workers);

            // Accessing Value on a missing DateStart or DateEnd throws InvalidOperationException,
            // which the catch turns into null.
            string startTime = timeRecord.DateStart!.Value.ToString("yyyyMMddHHmmss");
            string endTime = timeRecord.DateEnd!.Value.ToString("yyyyMMddHHmmss");

            var envXml = XmlHelper.GetXml("Absence");

            envXml = XmlHelper.ChangeXML(envXml, "dblcDELAVEC", "Text", worker);
            envXml = XmlHelper.ChangeXML(envXml, "cbTip", "Text", timeRecord.Type);

            // Date fields get the "dd. MM. yyyy" text, while each time field gets the full
            // timestamp. Start and end are each written to two nodes.
            envXml = XmlHelper.ChangeXML(envXml, "dOd", "EditValue", timeRecord.DateStart!.Value.ToString("dd. MM. yyyy"));
            envXml = XmlHelper.ChangeXML(envXml, "dDo", "EditValue", timeRecord.DateEnd!.Value.ToString("dd. MM. yyyy"));

            envXml = XmlHelper.ChangeXML(envXml, "dOdUra", "EditValue", startTime);
            envXml = XmlHelper.ChangeXML(envXml, "dOdUra1", "EditValue", startTime);
            envXml = XmlHelper.ChangeXML(envXml, "dDoUra", "EditValue", endTime);
            envXml = XmlHelper.ChangeXML(envXml, "dDoUra1", "EditValue", endTime);

            // Null department, cost driver and note are written as empty text instead of null.
            envXml = XmlHelper.ChangeXML(envXml, "dblcODDELEK", "Text", timeRecord.Department == null ? string.Empty : timeRecord.Department);
            envXml = XmlHelper.ChangeXML(envXml, "fStrN", "Text", timeRecord.CostDrv == null ? string.Empty : timeRecord.CostDrv);

            envXml = XmlHelper.ChangeXML(envXml, "mOpomba", "Text", timeRecord.Note == null ? string.Empty : timeRecord.Note);
            envXml = SetAbsenceCheckboxXml(envXml, "dbcbDelovneSobote", timeRecord.WorkingSaturday);
            envXml = SetAbsenceCheckboxXml(envXml, "dbcbDelovneNedelje", timeRecord.WorkingSunday);
            envXml = SetAbsenceCheckboxXml(envXml, "fholidays", timeRecord.DayOff);
            // The GUID gives the cached template a unique name, and FormTemplateName in the WF
            // request refers to it.
            string guidHolder = System.Guid.NewGuid().ToString();

            // XDocument's string form omits the XML declaration, so it is prepended to AcValue
            // here.
            TPaUserTemplate tPaUserTemplate = new TPaUserTemplate
            {
                AcFormName = "SifForm_NoviDopust",
                AcName = guidHolder,
                AnUserId = userId,
                AcActive = "T",
                AcPublicUse = "F",
                AcDlDefault = "F",
                AcDashBoard = "F",
                AcGraph = "F",
                AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + envXml
            };

            // Caching
            _tPaUserTemplateManager.Create(tPaUserTemplate);
            // Committed before the WF call so that the stored template already exists when the
            // request naming it is sent.
            _unitOfWork.Save();

            // Loading params
            AbsenceRequest absenceRequestHolder = new AbsenceRequest
            {
                PrintEngine = false,
                PrepareForm = true,
                FormClassName = "TSifForm_NoviDopust",
                ReportKey = "bGenerirajDopust",
                FormTemplateName = guidHolder
            };

            // Generating absence
            var test2 = await _wFApiTimerecordClient.GetAbsenceResponse((LanreVex.WFApi.Contracts.WFApiData)wfUserData, absenceRequestHolder);

            // Deleting cached template
             _tPaUserTemplateManager.Remove(tPaUserTemplate);
            // A second commit persists the removal of the temporary template.
            _unitOfWork.Save();
            return new AbsencePassResponse
            {
                ReponseString = test2
            };
        }
        catch (Exception ex)
        {
            // Every failure, including WF errors, yields the same null as a refused permission.
            return null;
        }
    }


    /// <summary>
    /// Mapiranje checkbox AcValue (boolean) v XML element Checked (-1/0) za envXml.
    /// </summary>
    private static System.Xml.Linq.XDocument SetAbsenceCheckboxXml(System.Xml.Linq.XDocument xml, string nodeName, bool value)
    {
        return XmlHelper.ChangeXML(xml, nodeName, "Checked", value ? "-1" : "0");
    }

    /// <summary>
    /// Returns false for an empty worker list, an empty manager result or any exception. With
    /// neither department nor cost driver it returns true. Otherwise every returned row must have
    /// AcDept equal to department, and a cost driver alone only switches to that branch and returns
    /// true. The method contains no await, so it completes synchronously.
    /// </summary>
    public async Task<bool> AbsenceControlsForWorkers(
        List<string> workers,
        string? department,
        string? costDriver)
    {
        try
        {
            if (workers == null || !workers.Any())
                return false;

            var result = _vhrPrsnManager.AbsenceControlForWorkers(workers);
            if (result == null || !result.Any())
                return false;
            if (string.IsNullOrEmpty(department) && string.IsNullOrEmpty(costDriver))
                return true;
            else
            {
                foreach (var item in result)
                {
                    if (!string.IsNullOrEmpty(department) && item.AcDept != department)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        catch (Exception ex)
        {
            // error nothing works absence is not provided
            return false;
        }
    }
    #endregion

    #region ABSENCE PROCEDURE HELPER

    public List<EmployeeFilterData> GetEmployeesLookup(string search)
    {
        // Skips people with a blank worker code and matches search only against name and surname,
        // case-insensitively, not against the code. Null names are treated as empty text.
        return _thrPrsnManager.GetActiveNoAuth()
            .Where(x => !string.IsNullOrWhiteSpace(x.AcWorker)
                && (string.IsNullOrWhiteSpace(search) || (x.AcName ?? string.Empty).ToLower().Contains(search.ToLower()) || (x.AcSurname ?? string.Empty).ToLower().Contains(search.ToLower())))
            .Select(x => new EmployeeFilterData
            {
                WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : string.Format("{0} {1}", x.AcName, x.AcSurname),
                WorkerCode = x.AcWorker
            })
            .ToList();
    }

    public List<CalendarEntryTypeGroupDto> GetCalendarEntryTypeGroups(string group)
    {

        // Copies each entry type group row for the given group into the DTO field by field.
        return _vHrCalendarEntryTypeGroupManager.GetByGroup(group)
            .Select(x => new CalendarEntryTypeGroupDto
            {
                AcEntryType = x.AcEntryType,
                AcGroup = x.AcGroup,
                AnQid = x.AnQid,
                AcName = x.AcName,
                AcWorkFromHome = x.AcWorkFromHome,
                AnLunchAfterStart = x.AnLunchAfterStart,
                AnLunchBefore = x.AnLunchBefore,
                AnMaxTimeAccount = x.AnMaxTimeAccount,
                AnMaxPauses = x.AnMaxPauses,
                AnPauseDuration = x.AnPauseDuration,
                AnPauseMaxDurationDay = x.AnPauseMaxDurationDay,
                AcTimeTransfer = x.AcTimeTransfer
            }).ToList();
    }

    public List<LookupItemResponse> GetOvertimeReasons(string searchTerm = "")
    {
        // Materializes the manager's filtered reasons into a list.
        var reasons = _tHrSetOvertimeReasonManager.GetOvertimeReasons(searchTerm);
        return reasons.ToList();
    }
    #endregion


    #region Absence worker settings (v2)
    /// <summary>
    /// Reads the working Saturday and Sunday flags from the worker's calendar authorization row. An
    /// empty code or a missing row gives a default DTO, and DayOff is always false here.
    /// </summary>
    public AbsenceWorkerSettingsDto GetAbsenceWorkerSettings(string workerCode)
    {
        if (string.IsNullOrEmpty(workerCode))
            return new AbsenceWorkerSettingsDto();

        var authoData = _vhrPrsnCalendarAuthoV2Manager.GetByWorker(workerCode);
        if (authoData == null)
            return new AbsenceWorkerSettingsDto();

        return new AbsenceWorkerSettingsDto
        {
            WorkingSaturday = BooleanHelper.FlagToBoolean(authoData.AcWorkingSaturday),
            WorkingSunday = BooleanHelper.FlagToBoolean(authoData.AcWorkingSunday),
            DayOff = false
        };
    }
    #endregion
}
