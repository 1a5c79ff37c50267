/*
 * Contract for a worker's personal calendar time records: filtered record, attendance and salary
 * report queries, save, copy and delete, open-record handling, totals, and cost driver lookups.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrPrsnCalendarManager
    {
        /// <summary>
        /// Record and attendance queries return IQueryable, so callers can keep composing them;
        /// salary reports come back as a plain enumerable.
        /// </summary>
        IQueryable<TimeRecordQuery> GetTimeRecords(TimeRecordFilterRequest request, string worker, int userID);
        IQueryable<TimeRecordQuery> GetTimeAttendance(TimeRecordFilterRequest request, string worker, int userId);
        IEnumerable<SalaryImportReport> GetSalaryImportReports(TimeRecordFilterRequest request, string worker, int userId);
        TimeRecord Save(TimeRecord model, string worker, int userId);
        void FinishOpenRecord(string worker, int userId, System.DateTime dateTimeEnd);
        TimeRecordOpenRecordType GetOpenType(string type, string worker);
        /// <summary>
        /// Copy and Delete identify a record by AnQId alone.
        /// </summary>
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
}
