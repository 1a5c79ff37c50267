/*
 * Declares the time-records contract. It has queries for attendances, calendar approvals, totals
 * and combined data, mostly driven by a TimeRecordFilterRequest and the acting user's id. It
 * offers filter and lookup lists for employees, leaders, departments, statuses, work obligations
 * and cost drivers. Record operations add, enter, edit, stop, copy and delete, plus an overlap
 * check and absence handling. Helpers convert between user ids and worker codes.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models.WorkHours.v2;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface ITimeRecordsV2Service
    {
        /// <summary>
        /// Returns the list of attendances.
        /// </summary>
        IEnumerable<TimeAttendance> GetAttendances(TimeRecordFilterRequest request, int userId);
        IEnumerable<CalendarApproveDto> GetCalendarApproveRequests(CalendarApproveRequest request, int userId);
        /// <summary>
        /// The avatar flag defaults to false, here and in the leaders lookup below.
        /// </summary>
        List<EmployeeFilterDataDto> GetFilterDataEmployees(string search, bool setAvatar = false);
        List<EmployeeFilterDataDto> GetFilterDataLeaders(string search, bool setAvatar = false);
        TimeRecordAllData GetTimeRecordAllData(TimeRecordFilterRequest request, int userId);
        TimeRecordsFilterData GetFilterData();
        List<EmployeeFilterData> GetFilterDataPermissionEmployees();
        List<EmployeeFilterData> GetFilterDataAllEmployees();
        List<DepartmentFilterData> GetFilterDataDepartments();
        List<DepartmentLookupItems> GetDepartments(string search);
        List<EmploymentStatusFilterData> GetFilterDataEmploymentStatuses();
        List<WorkObligationFilterData> GetFilterDataWorkObligations(string search = "");
        List<CostDriversFilterData> GetFilterDataCostDrivers();
        List<CostDriverLookupItems> GetCostDrivers(string search);
        IEnumerable<EmploymentStatusFilterData> GetEmploymentStatusLookup(string search = "");
        List<EmployeeFilterData> GetEmployeesLookup(string search);
        /// <summary>
        /// Returns a list of TimeRecordResponse items for the given record, not a bool.
        /// </summary>
        List<TimeRecordResponse> OverlapCheck(TimeRecord timeRecord);
        /// <summary>
        /// AddNewRecord returns a TimeRecord, while EnterNewRecord below returns only a
        /// StatusResponse.
        /// </summary>
        TimeRecord AddNewRecord(TimeRecord timeRecord, int userId);
        StatusResponse EnterNewRecord(TimeRecord timeRecord, int userId);
        /// <summary>
        /// The only asynchronous record operation here; its wfUserData is typed as plain object.
        /// </summary>
        Task<AbsencePassResponse> AddNewAbsence(TimeRecord timeRecord, int userId, object wfUserData);
        AbsenceWorkerSettingsDto GetAbsenceWorkerSettings(string workerCode);
        Task<bool> AbsenceControlsForWorkers(List<string> workers, string department, string costDriver);
        TimeRecord EditRecord(TimeRecord timeRecord, int userId);
        /// <summary>
        /// Takes only the user id; no record id is passed.
        /// </summary>
        StatusResponse StopRecord(int userId);
        StatusResponse CopyRecord(int anQId);
        StatusResponse DeleteRecord(int anQId);
        /// <summary>
        /// Receives a TimeRecord as the criteria model rather than a record id.
        /// </summary>
        StatusResponse DeleteRecordsByCriterium(TimeRecord model, int userId);
        string GetWorkerCodeById(int userId);
        /// <summary>
        /// Returns a nullable int, so callers must handle a null result.
        /// </summary>
        int? GetUserIdByWorkerCode(string workerCode);
        string GetWorkerContactById(int userId);
        string GetWorkerContact(string worker);
        List<string> GetLeaders(string worker);
        /// <summary>
        /// Totals for one worker are keyed by worker code, whereas footer totals below are keyed by
        /// user id.
        /// </summary>
        TimeRecordTotal GetUserTotals(TimeRecordFilterRequest request, string workerCode);
        TimeRecordTotal GetFooterTotals(TimeRecordFilterRequest request, int userId);
        List<CalendarEntryTypeGroupDto> GetCalendarEntryTypeGroups(string group);
        CalendarEntryType GetActiveCalendarEntryType(int userId);
        List<LookupItemResponse> GetOvertimeReasons(string searchTerm = "");
    }
}
