/*
 * Declares the time recording operations, which fall into four groups. The first covers reading,
 * saving, copying, deleting and stopping records. The second covers attendance views, which all
 * take a TimeRecordFilterRequest. The third covers calendar approval requests, absence and
 * vacation forms, and workflow task closing. The last covers dropdown, filter and employee
 * lookups.
 */
using LanreVex.Contracts.DataContracts;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts.WorkHours;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITimeRecordService
    {
        Task<TimeRecordViewModel> GetAsync(TimeRecordFilterRequest request);
        Task<TimeRecord> Save(TimeRecord model);
        /// <summary>
        /// Takes no arguments, so the record to stop is not chosen by the caller.
        /// </summary>
        Task<StatusResponse> StopRecord();
        /// <summary>
        /// Copy and Delete return a bare Task and report no status, whereas DeleteRecord below
        /// returns a bool.
        /// </summary>
        Task Copy(int anQid);
        Task Delete(int anQid);
        Task<PaEmployee> GetCurrentWorker();
        Task<TimeRecordModalViewModel> GetTimeRecordModal(List<EmployeeFilterData> employees);
        Task<StatusResponse> AddNewRecord(TimeRecord timerecord);
        /// <summary>
        /// Returns the records that the given record overlaps, as a list of TimeRecordResponse.
        /// </summary>
        Task<List<TimeRecordResponse>> OverlapCheck(TimeRecord timerecord);
        /// <summary>
        /// Persists the order of the calendar entry type buttons as a single list.
        /// </summary>
        Task<StatusResponse> SaveOrder(List<CalendarEntryTypeButton> buttons);

        Task<IEnumerable<UserGridSettings>> GetUserGridSettings();

        Task<bool> DeleteRecord(TimeRecord model);

        /// <summary>
        /// GetAttendanceAsync, GetAttendances and GetFilterData all take the same filter request
        /// and return a TimeAttendanceViewModel.
        /// </summary>
        Task<TimeAttendanceViewModel> GetAttendanceAsync(TimeRecordFilterRequest request);

        Task<TimeAttendanceViewModel> GetAttendances(TimeRecordFilterRequest request);

        /// <summary>
        /// Pages the calendar approval grid using a paged request together with its own grid filter
        /// model.
        /// </summary>
        Task<DataTablesResponse<TaRequestsGridData>> GetCalendarApprovesAsync(CalendarApproveRequest pagedRequest, CalendarApproveGridFilterModel filterModel);

        Task<CalendarRequestResponse> AddNewRequest(CalendarApprove request);
        Task<TimeRecordRequestViewModel> GetTaRequests();

        Task<CalendarApproveStatusNumber> GetConfirmationStatusNumber();

        /// <summary>
        /// Returns the export as raw bytes built from the same filter request used for reading.
        /// </summary>
        Task<byte[]> ExportToExcel(TimeRecordFilterRequest request);

        Task<TimeRecordsFilterData> GetFilterDropdownData();

        Task<TimeRecordDropdownData> GetDropdownData(string searchTerm = "");
        /// <summary>
        /// The absence, form-submission and task-closing calls return object, so callers must know
        /// the concrete result type.
        /// </summary>
        Task<object> AddNewAbsence(TimeRecord timerecord);
        Task<object> SubmitAbsencePAASForm(AbsenceForm absenceForm, int jobId);
        /// <summary>
        /// Takes a dialog response together with a checksum string, both as plain strings.
        /// </summary>
        Task<object> SubmitVacationPAASForm(string dialogResponse, string dialogChecksum);
        /// <summary>
        /// Returns a single bool for the whole list of workers, checked together with a department
        /// and a costDrv value.
        /// </summary>
        Task<bool> AbsenceControlsForWorkers(List<string> workers, string department, string costDrv);
        Task<object> CloseWFTaskInstanceForm(int taskInstanceKey);
        Task<TimeAttendanceViewModel> GetFilterData(TimeRecordFilterRequest request);
        Task<List<string>> GetWorkerActiveLeaders(string worker);
        Task<IEnumerable<string>> GetWorkPlans();
        Task<string> GetWorkerContact(string worker);
        Task<IEnumerable<Select2Response>> CostDriverDropdownValues(string searchTerm);
        Task<IEnumerable<Select2Response>> DepartmentDropDownValues(string searchTerm);
        Task<IEnumerable<object>> EmployeeDropDownValues(string searchTerm = "");
        Task<IEnumerable<EmpLookupItemsResult>> FindEmployees(string searchTerm = "");
    }
}
