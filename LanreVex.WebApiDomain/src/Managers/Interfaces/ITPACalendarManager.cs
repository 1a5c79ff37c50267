using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

/// <summary>
/// TPA calendar entries: time records, absences, open records, planned hours, cost drivers and
/// holidays.
/// </summary>
public interface ITPACalendarManager
{
    /// <summary>
    /// Get time records by filter
    /// </summary>
    /// <param name="request">Filter request for time records</param>
    /// <param name="worker">Worker code</param>
    /// <param name="userId">Logged in user id (Needed for security)</param>
    /// <returns>IEnumerable of time records</returns>
    TimeRecordsModel GetTimeRecords(TimeRecordFilterRequest request, string worker, int userId);

    /// <summary>
    /// Get planned work hours
    /// </summary>
    /// <param name="request">Filter request for time records</param>
    /// <param name="worker">Worker code</param>
    /// <param name="userId">Logged in user id (Needed for security)</param>
    /// <returns>IEnumerable of time records</returns>
    List<TimeRecordQuery> GetPlannedRecords(TimeRecordFilterRequest request, string worker, int userId);

    /// <summary>
    /// Get time attendances by filter
    /// </summary>
    /// <param name="request">Filter request for time attendances</param>
    /// <param name="worker">Worker code</param>
    /// <param name="userId">Logged in user id (Needed for security)</param>
    /// <returns>IEnumerable of time attendances</returns>
    List<TimeRecordQuery> GetTimeAttendance(TimeRecordFilterRequest request, string worker, int userId);

    /// <summary>
    /// Get time records as IEnumerable for calculating attendances
    /// </summary>
    /// <param name="request">Filter request for time attendances</param>
    /// <param name="worker">Worker code</param>
    /// <param name="userId">Logged in user id (Needed for security)</param>
    /// <returns>IEnumerable of time records</returns>
    IEnumerable<TimeAttendanceQuery> GetTimeAttendances(TimeRecordFilterRequest request, string worker, int userId);

    /// <summary>
    /// Get time records for salary import
    /// </summary>
    /// <param name="request">Filter request for time records</param>
    /// <param name="worker">Worker code</param>
    /// <param name="userId">Logged in user id (Needed for security)</param>
    /// <returns>IEnumerable of time records</returns>
    IQueryable<TimeRecordQuery> GetSalaryImportReports(TimeRecordFilterRequest request, string worker, int userId);

    /// <summary>
    /// Add new time record
    /// </summary>
    /// <param name="model">Time record model</param>
    /// <returns>Newly created tpa calendar Qid</returns>
    int Add(TimeRecord model);

    /// <summary>
    /// Add new time record for sick absence
    /// </summary>
    /// <param name="model">Time record model</param>
    /// <returns>Newly created sick absence Qid</returns>
    int AddAbsence(TimeRecord model);

    /// <summary>
    /// Update existing time record
    /// </summary>
    /// <param name="model">Time record model</param>
    /// <returns>Newly updated tpa calendar Qid</returns>
    int Update(TimeRecord model);

    /// <summary>
    /// Update existing time record for sick absence
    /// </summary>
    /// <param name="model">Time record model</param>
    /// <returns>Newly updated sick absence Qid</returns>
    int UpdateAbsence(TimeRecord model);

    /// <summary>
    /// Finish all open time records
    /// </summary>
    /// <param name="worker">Worker code</param>
    /// <param name="userId">Logged in user (Needed for security)</param>
    /// <param name="dateTimeEnd">Date and time of finish</param>
    void FinishOpenRecords(string worker, int userId, DateTime dateTimeEnd);

    /// <summary>
    /// Save time record
    /// </summary>
    /// <param name="model">Model to save</param>
    /// <param name="worker">Worker code</param>
    /// <param name="userId">Logged in user (Needed for security)</param>
    /// <returns>Saved time record</returns>
    TimeRecord Save(TimeRecord model, string worker, int userId);

    /// <summary>
    /// Returns the worker's open records.
    /// </summary>
    IEnumerable<TPACalendarWorkerQuery> GetOpenRecords(string worker);

    /// <summary>
    /// Returns the worker's TPA calendar records; a start date or end date left null does not limit
    /// that side of the range.
    /// </summary>
    IEnumerable<TPACalendarWorkerQuery> GetTPATimeRecords(string worker, int? id, TimeRecord model, DateTime? startDate = null, DateTime? endDate = null);

    /// <summary>
    /// Removes the calendar record with this Qid.
    /// </summary>
    void Delete(int anQId);
    /// <summary>
    /// Reports what kind of open record the worker has.
    /// </summary>
    TimeRecordOpenRecordType GetOpenType(string worker);
    /// <summary>
    /// Adds new records derived from the model.
    /// </summary>
    void AddNewRecords(TimeRecord model);
    /// <summary>
    /// Copies the calendar record with this Qid.
    /// </summary>
    void Copy(int anQId);
    /// <summary>
    /// The result tells whether the records described by the model were removed.
    /// </summary>
    bool DeleteRecords(TimeRecord model);
    /// <summary>
    /// Adds up the time records that match the filter for the worker.
    /// </summary>
    TimeRecordTotal GetTotals(TimeRecordFilterRequest request, string worker);
    /// <summary>
    /// Adds up the worker's calendar between the two dates.
    /// </summary>
    PersonCalendarTotalResult GetPersonCalendarTotal(string workerCode, DateTime dateFrom, DateTime dateTo);
    /// <summary>
    /// Returns the cost drivers offered in the filter dropdown.
    /// </summary>
    List<CostDriversFilterData> GetCostDrvFilterDropdownData();
    /// <summary>
    /// Returns active cost drivers that match the search term.
    /// </summary>
    IQueryable<VHeCostDrvActive> GetCostDrivers(string searchTerm);

    /// <summary>
    /// Get open records for selected criteria
    /// </summary>
    /// <param name="request">Request</param>
    /// <returns>Open records</returns>
    IEnumerable<OpenRecordsQuery> GetOpenRecordsForAttendances(TimeRecordFilterRequest request);

    /// <summary>
    /// Get all absences for selected criteria.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="worker">Worker.</param>
    /// <param name="userId">User ID.</param>
    /// <returns>Absences.</returns>
    IEnumerable<TimeRecordResponse> GetAllAbsences(TimeRecordFilterRequest request, string worker, int userId);

    /// <summary>
    /// Get work shifts by date
    /// </summary>
    /// <param name="request">Request</param>
    /// <returns>Work hours by date</returns>
    IEnumerable<WorkShiftQuery> GetWorkHoursByDate(TimeRecordFilterRequest request);

    /// <summary>
    /// Get planned work hours
    /// </summary>
    /// <param name="worker">Worker code</param>
    /// <param name="startDate">Start date</param>
    /// <param name="endDate">End date</param>
    /// <returns>Work hours by date</returns>
    TimePlannedQuery GetPlannedWorkHours(string worker, DateTime? startDate, DateTime? endDate);
    /// <summary>
    /// Stores the calendar row and returns it.
    /// </summary>
    TPACalendar Create(TPACalendar calendar);
    /// <summary>
    /// Returns calendar rows that overlap the given span for the worker; the Qid is passed as well
    /// so the row being edited can be told apart.
    /// </summary>
    IQueryable<FHrCalendarOverlapCheck202> GetCalendarOverlapCheck(int qId, string worker, DateTime? dateStart, DateTime? dateEnd);
    /// <summary>
    /// Returns a query, so a Qid with no row gives an empty result instead of null.
    /// </summary>
    IQueryable<TPACalendar> GetByQId(int qId);
    /// <summary>
    /// Returns the rows whose Qids are in the list.
    /// </summary>
    IQueryable<TPACalendar> GetByQIds(List<int> qIds);

    /// <summary>
    /// Returns the holidays that match the filter.
    /// </summary>
    IEnumerable<HolidayQuery> GetHolidays(HolidaysFilterRequest request);
    /// <summary>
    /// Returns entry type K lookup items for the calendar.
    /// </summary>
    IEnumerable<CalendarEntryTypeKLookupQuery> GetCalendarEntryTypeKLookup();

    /// <summary>
    /// Imports holidays from the codebook, stamped with the acting user; the result tells whether
    /// the import succeeded.
    /// </summary>
    bool ImportHolidaysFromCodebook(ImportHolidaysRequest request, int userId);
    /// <summary>
    /// Lists the holiday conflicts the same import request would cause.
    /// </summary>
    List<HolidayConflictItem> GetHolidayConflicts(ImportHolidaysRequest request, int userId);
}
