/*
 * Contract for worker time records and absences: filtered queries, add and update, save,
 * open-record handling, copy and delete, totals, cost driver lookups, work shifts and planned
 * hours. Record, attendance, salary and absence queries take a TimeRecordFilterRequest plus worker
 * and acting user id, while Add, AddAbsence, Update and UpdateAbsence take only the model.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPACalendarManager
    {
        IQueryable<TimeRecordQuery> GetTimeRecords(TimeRecordFilterRequest request, string worker, int userId);
        IQueryable<TimeRecordQuery> GetTimeAttendance(TimeRecordFilterRequest request, string worker, int userId);
        IQueryable<TimeAttendanceQuery> GetTimeAttendances(TimeRecordFilterRequest request, string worker, int userId);
        IQueryable<TimeRecordQuery> GetSalaryImportReports(TimeRecordFilterRequest request, string worker, int userId);
        /// <summary>
        /// Add and Update each have an absence variant; all four return an int.
        /// </summary>
        int Add(TimeRecord model);
        int AddAbsence(TimeRecord model);
        int Update(TimeRecord model);
        int UpdateAbsence(TimeRecord model);
        void FinishOpenRecords(string worker, int userId, System.DateTime dateTimeEnd);
        TimeRecord Save(TimeRecord model, string worker, int userId);
        IEnumerable<TPACalendarWorkerQuery> GetOpenRecords(string worker);
        /// <summary>
        /// Takes a nullable id alongside the worker and the model.
        /// </summary>
        IEnumerable<TPACalendarWorkerQuery> GetTPATimeRecords(string worker, int? id, TimeRecord model);
        void Delete(int anQId);
        TimeRecordOpenRecordType GetOpenType(string worker);
        void AddNewRecords(TimeRecord model);
        void Copy(int anQId);
        /// <summary>
        /// DeleteRecords returns a bool, while Delete by AnQId returns nothing.
        /// </summary>
        bool DeleteRecords(TimeRecord model);
        TimeRecordTotal GetTotals(TimeRecordFilterRequest request, string worker);
        List<CostDriversFilterData> GetCostDrvFilterDropdownData();
        IQueryable<VHeCostDrvActive> GetCostDrivers(string searchTerm);
        IEnumerable<OpenRecordsQuery> GetOpenRecordsForAttendances(TimeRecordFilterRequest request);
        IEnumerable<TimeRecordResponse> GetAllAbsences(TimeRecordFilterRequest request, string worker, int userId);
        IEnumerable<WorkShiftQuery> GetWorkHoursByDate(TimeRecordFilterRequest request);
        /// <summary>
        /// Both ends of the planned hours range are nullable.
        /// </summary>
        TimePlannedQuery GetPlannedWorkHours(string worker, System.DateTime? startDate, System.DateTime? endDate);
    }
}
