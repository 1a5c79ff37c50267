/*
 * Declares time record queries for a TimeRecordFilterRequest, many dropdown and lookup sources,
 * and record operations: overlap check, add, enter, edit, stop, copy and delete. Most members are
 * synchronous; only AddNewAbsence and AbsenceControlsForWorkers are async. GetWorkerCodeById and
 * GetUserIdByWorkerCode convert between int user ids and worker codes.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours.v2;
using System.Collections.Generic;
using System.Threading.Tasks;
using FilterDropdownData = LanreVex.WebApi.Contracts.FilterDropdownData;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface ITimeRecordsV2Service
    {
        IEnumerable<TimeAttendance> GetAttendances(TimeRecordFilterRequest request, int userId);
        IEnumerable<CalendarApproveDto> GetCalendarApproveRequests(CalendarApproveRequest request, int userId);
        List<EmployeeFilterDataDto> GetFilterDataEmployees(string search, bool setAvatar = false);
        List<EmployeeFilterDataDto> GetFilterDataLeaders(string search, bool setAvatar = false);
        TimeRecordAllData GetTimeRecordAllData(TimeRecordFilterRequest request, int userId);
        FilterDropdownData.TimeRecordsFilterData GetFilterData();
        List<FilterDropdownData.EmployeeFilterData> GetFilterDataPermissionEmployees();
        List<FilterDropdownData.EmployeeFilterData> GetFilterDataAllEmployees();
        List<FilterDropdownData.DepartmentFilterData> GetFilterDataDepartments();
        List<DepartmentLookupItems> GetDepartments(string search);
        List<FilterDropdownData.EmploymentStatusFilterData> GetFilterDataEmploymentStatuses();
        List<FilterDropdownData.WorkObligationFilterData> GetFilterDataWorkObligations(string search = "");
        List<FilterDropdownData.CostDriversFilterData> GetFilterDataCostDrivers();
        List<CostDriverLookupItems> GetCostDrivers(string search);
        IEnumerable<FilterDropdownData.EmploymentStatusFilterData> GetEmploymentStatusLookup(string search = "");
        List<FilterDropdownData.EmployeeFilterData> GetEmployeesLookup(string search);
        /// <summary>
        /// Takes no user id, unlike AddNewRecord and EnterNewRecord, and returns a list of
        /// TimeRecordResponse items.
        /// </summary>
        List<TimeRecordResponse> OverlapCheck(TimeRecord timeRecord);
        TimeRecord AddNewRecord(TimeRecord timeRecord, int userId);
        /// <summary>
        /// For the same inputs as AddNewRecord, this method returns only a StatusResponse instead
        /// of the TimeRecord.
        /// </summary>
        StatusResponse EnterNewRecord(TimeRecord timeRecord, int userId);
        /// <summary>
        /// wfUserData is typed as object, so any value compiles here.
        /// </summary>
        Task<AbsencePassResponse> AddNewAbsence(TimeRecord timeRecord, int userId, object wfUserData);
        Task<bool> AbsenceControlsForWorkers(List<string> workers, string department, string costDriver);
        TimeRecord EditRecord(TimeRecord timeRecord, int userId);
        StatusResponse StopRecord(int userId);
        StatusResponse CopyRecord(int anQId);
        StatusResponse DeleteRecord(int anQId);
        /// <summary>
        /// Takes a whole TimeRecord as its criterion, where DeleteRecord takes only anQId.
        /// </summary>
        StatusResponse DeleteRecordsByCriterium(TimeRecord model, int userId);
        string GetWorkerCodeById(int userId);
        /// <summary>
        /// Returns a nullable int, so callers must handle null for a worker code.
        /// </summary>
        int? GetUserIdByWorkerCode(string workerCode);
        string GetWorkerContactById(int userId);
        string GetWorkerContact(string worker);
        List<string> GetLeaders(string worker);
        TimeRecordTotal GetUserTotals(TimeRecordFilterRequest request, string workerCode);
        List<CalendarEntryTypeGroupDto> GetCalendarEntryTypeGroups(string group);
        CalendarEntryType GetActiveCalendarEntryType(int userId);
        List<LookupItemResponse> GetOvertimeReasons(string searchTerm = "");
    }
}
