/*
 * Declares a worker's time-record operations: filtered queries of records, attendance and salary
 * import reports, saving, finishing an open record, copying, deleting and totals, plus cost-driver
 * lookups. Several calls pair the worker code with the acting user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHrPrsnCalendarManager
{
    /// <summary>
    /// Returns IQueryable, so callers can add filtering or paging before the query runs.
    /// </summary>
    IQueryable<TimeRecordQuery> GetTimeRecords(TimeRecordFilterRequest request, string worker, int userID);
    IQueryable<TimeRecordQuery> GetTimeAttendance(TimeRecordFilterRequest request, string worker, int userId);
    IEnumerable<SalaryImportReport> GetSalaryImportReports(TimeRecordFilterRequest request, string worker, int userId);
    TimeRecord Save(TimeRecord model, string worker, int userId);
    /// <summary>
    /// The end moment is supplied by the caller rather than picked inside the call.
    /// </summary>
    void FinishOpenRecord(string worker, int userId, DateTime dateTimeEnd);
    TimeRecordOpenRecordType GetOpenType(string type, string worker);
    void Copy(int anQId);
    void Delete(int anQId);
    void AddAutomatic(TimeRecord model, string worker, int userId);
    void DeleteRecord(TimeRecord model);
    void AddNewRecords(TimeRecord model, int userId);
    TimeRecordTotal GetTotals(TimeRecordFilterRequest request, string worker);
    THrPrsnCalendar GetOpenRecord(string worker);
    IQueryable<VHeCostDrvActive> GetCostDrivers(string searchTerm);
    List<CostDriversFilterData> GetCostDrvFilterDropdownData();
}
