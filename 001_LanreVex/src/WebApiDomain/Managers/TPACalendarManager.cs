/*
 * Reads and writes time-attendance calendar entries by loading SQL scripts from embedded resources
 * and running them with SpCall against the shared PantheonDbContext. Direct removals go through
 * the base manager's DbEntitySet. Most read methods start from one of two private loaders,
 * GetItems and GetAttendances, which send date bounds and ';'-joined lists to a script and then
 * narrow the rows with LINQ filters. In those filters a null or empty list means no filter. Add,
 * AddAbsence, Update and UpdateAbsence write a single entry and return the AnQId from the first
 * result row. FinishOpenRecords, AddNewRecords and Save build on them, splitting multi-day spans
 * into per-day entries or reloading the entry after writing.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.Filters;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Writes use calendar ID "202" for ordinary entries and "201" for absence entries.
    /// </summary>
    public class TPACalendarManager : BaseManager<TPACalendar>, ITPACalendarManager
    {
        /// <summary>
        /// Add inserts every entry under this ID. GetSalaryImportReports and GetOpenType only
        /// consider entries with this ID, and Update runs an extra script when the edited entry has
        /// it.
        /// </summary>
        private const string DefaultCalendarID = "202";
        public TPACalendarManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Filters on the calendar department (AcCalendarDept), while the attendance methods filter
        /// on the worker's department. Results are ordered newest start first.
        /// </summary>
        public IQueryable<TimeRecordQuery> GetTimeRecords(TimeRecordFilterRequest request, string worker, int userId)
        {
            // Writing into the request is deliberate: GetItems reads request.Workers when it
            // builds the SelectedWorkers parameter, so the caller's own worker becomes the default
            // selection. The change also stays on the caller's request object.
            if (request.Workers == null ||
                request.Workers.Count() == 0)
            {
                request.Workers = new List<string> { worker };
            }
            // Keywords match a department prefix or any part of the type name. Each list filter
            // passes every row when its list is null or empty. For example, CostDrivers = ["X1"]
            // keeps only rows whose AcCostDrv is "X1".
            return GetItems(request, worker, userId)
                .Where(q =>
                    (string.IsNullOrEmpty(request.Keywords) || q.AcCalendarDept.StartsWith(request.Keywords) || q.AcTypeName.Contains(request.Keywords)) &&
                    (request.Departments == null || request.Departments.Count() == 0 || request.Departments.Contains(q.AcCalendarDept)) &&
                    (request.CostDrivers == null || request.CostDrivers.Count() == 0 || request.CostDrivers.Contains(q.AcCostDrv)) &&
                    (request.WorkObligations == null || request.WorkObligations.Count() == 0 || request.WorkObligations.Contains(q.AcTypeCode)))
                .OrderByDescending(s => s.AdDateStart);
        }

        /// <summary>
        /// Uses the same loader as GetTimeRecords but does not default the worker selection.
        /// Results are sorted by worker, then newest start first within each worker.
        /// </summary>
        public IQueryable<TimeRecordQuery> GetTimeAttendance(TimeRecordFilterRequest request, string worker, int userId)
        {
            return GetItems(request, worker, userId)
                .Where(q =>
                    (request.Departments == null || request.Departments.Count() == 0 || request.Departments.Contains(q.AcWorkerDept)) &&
                    (request.WorkObligations == null || request.WorkObligations.Count() == 0 || request.WorkObligations.Contains(q.AcTypeCode)))
                .OrderBy(s => s.AcWorker)
                .ThenByDescending(s => s.AdDateStart);
        }

        /// <summary>
        /// Departments are sent to the script and then checked again here. Work obligations are
        /// matched against AcType2, not AcTypeCode as in the TimeRecordQuery methods.
        /// </summary>
        public IQueryable<TimeAttendanceQuery> GetTimeAttendances(TimeRecordFilterRequest request, string worker, int userId)
        {
            return GetAttendances(request, worker, userId)
                .Where(q =>
                    (request.Departments == null || request.Departments.Count() == 0 || request.Departments.Contains(q.AcWorkerDept)) &&
                    (request.WorkObligations == null || request.WorkObligations.Count() == 0 || request.WorkObligations.Contains(q.AcType2)))
                .OrderBy(s => s.AcWorker);
        }

        /// <summary>
        /// Keeps only calendar "202" rows that have a non-null AcET, then applies the department
        /// and obligation filters. Any() has the same meaning as the Count() == 0 checks elsewhere.
        /// The result has no ordering.
        /// </summary>
        public IQueryable<TimeRecordQuery> GetSalaryImportReports(TimeRecordFilterRequest request, string worker, int userId)
        {
            return GetItems(request, worker, userId)
                .Where(s => s.AcCalendarId == DefaultCalendarID && s.AcET != null)
                .Where(q =>
                    ((request.Departments == null || !request.Departments.Any() || request.Departments.Contains(q.AcWorkerDept)))
                ).Where(q =>
                    ((request.WorkObligations == null || !request.WorkObligations.Any() || request.WorkObligations.Contains(q.AcTypeCode))));
        }

        /// <summary>
        /// ToResponseModels materializes the rows, so the calendar ID check ("201" or "000") runs
        /// in memory. None of the request's list filters are applied here beyond the parameters
        /// GetItems sends.
        /// </summary>
        public IEnumerable<TimeRecordResponse> GetAllAbsences(TimeRecordFilterRequest request, string worker, int userId)
        {
            return GetItems(request, worker, userId).ToResponseModels().Where(q => q.CalendarId == "201" || q.CalendarId == "000");
        }

        /// <summary>
        /// Only the date part of DateStart reaches the script. The time of day and DateEnd are
        /// ignored.
        /// </summary>
        public IEnumerable<WorkShiftQuery> GetWorkHoursByDate(TimeRecordFilterRequest request)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.GetWorkHoursByDate");
            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("Date", request.DateStart.Date)
                .ExecuteScript<WorkShiftQuery>();
        }

        /// <summary>
        /// The nullable dates are passed unchanged. The result is null when the script returns no
        /// row.
        /// </summary>
        public TimePlannedQuery GetPlannedWorkHours(string worker, DateTime? startDate, DateTime? endDate)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.GetPlannedWorkHours");
            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("Worker", worker)
                .WithParameter("StartDate", startDate)
                .WithParameter("EndDate", endDate)
                .ExecuteScript<TimePlannedQuery>().FirstOrDefault();
        }

        /// <summary>
        /// The end bound is moved to midnight of the following day so the whole end date is
        /// covered. For example, DateStart 3 May 14:00 and DateEnd 5 May 09:00 become 3 May 00:00
        /// and 6 May 00:00. userId and Worker are sent separately from the selected-worker list.
        /// </summary>
        private IQueryable<TimeRecordQuery> GetItems(TimeRecordFilterRequest request, string Worker, int userId)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.GetTimeRecords");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("userId", userId)
                .WithParameter("Worker", Worker)
                .WithParameter("SelectedWorkers", request.Workers.ToSqlString(';'))
                .WithParameter("AcActive", request.WorkingStatuses.ToSqlString(';'))
                .WithParameter("WorkerStatuses", request.EmploymentStatuses.ToSqlString(';'))
                .WithParameter("DateStart", request.DateStart.Date)
                .WithParameter("DateEnd", request.DateEnd.Date.AddDays(1))
                .ExecuteScript<TimeRecordQuery>();
        }

        /// <summary>
        /// Unlike GetItems, DateEnd is sent at midnight of its own day without the extra day.
        /// Whether that day is covered depends on how the script compares against this bound.
        /// Departments are also sent to the script here.
        /// </summary>
        private IQueryable<TimeAttendanceQuery> GetAttendances(TimeRecordFilterRequest request, string Worker, int userId)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.GetTimeAttendances");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("userId", userId)
                .WithParameter("Worker", Worker)
                .WithParameter("SelectedWorkers", request.Workers.ToSqlString(';'))
                .WithParameter("WorkerStatuses", request.EmploymentStatuses.ToSqlString(';'))
                .WithParameter("AcActive", request.WorkingStatuses.ToSqlString(';'))
                .WithParameter("DateStart", request.DateStart.Date)
                .WithParameter("DateEnd", request.DateEnd.Date)
                .WithParameter("Departments", request.Departments.ToSqlString(';'))
                .ExecuteScript<TimeAttendanceQuery>();
        }

        /// <summary>
        /// Inserts under DefaultCalendarID whatever model.CalendarId holds. Flags are fixed at "F",
        /// shift and work-hour codes are empty, and the day group is 0. model.AnQId is passed as
        /// nQId, and the method returns the AnQId of the first row the script yields.
        /// </summary>
        public int Add(TimeRecord model)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.CalendarInsert200");

            // A missing start defaults to the current local time.
            var dateStart = model.DateStart ?? DateTime.Now;
            // This is simply model.DateEnd. A null end leaves the entry open, which is what
            // GetOpenRecords and GetOpenType look for.
            var dateEnd = model.DateEnd ?? null;

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("cCalendarId", DefaultCalendarID)
                .WithParameter("cWorker", model.Worker)
                .WithParameter("cType2New", model.Type)
                .WithParameter("cCostDrv", model.CostDrv)
                .WithParameter("dDateStart", dateStart)
                .WithParameter("dDateEnd", dateEnd)
                .WithParameter("cDept", model.Department)
                .WithParameter("cFinished", "F")
                .WithParameter("cHolidays", "F")
                .WithParameter("cEbolID", null)
                .WithParameter("nYearFromUpdate", null)
                .WithParameter("cNote", model.Note)
                .WithParameter("cStatus", "F")
                .WithParameter("cWorkHourCode", string.Empty)
                .WithParameter("nAccessEventId", null)
                .WithParameter("nAccessEventId1", null)
                .WithParameter("nDayGroup", 0)
                .WithParameter("cWorkShift", string.Empty)
                .WithParameter("nQId", model.AnQId)
                .ExecuteScript<SpExecCalendarResult>().FirstOrDefault().AnQId;
        }

        /// <summary>
        /// Mirrors Add but uses the calendar "201" insert script. It sends no department, work-hour
        /// code, shift, day group or access-event parameters.
        /// </summary>
        public int AddAbsence(TimeRecord model)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.CalendarInsert201");

            var dateStart = model.DateStart ?? DateTime.Now;
            var dateEnd = model.DateEnd ?? null;

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("cCalendarId", "201")
                .WithParameter("cWorker", model.Worker)
                .WithParameter("cType2New", model.Type)
                .WithParameter("cCostDrv", model.CostDrv)
                .WithParameter("dDateStart", dateStart)
                .WithParameter("dDateEnd", dateEnd)
                .WithParameter("cFinished", "F")
                .WithParameter("cHolidays", "F")
                .WithParameter("cEbolID", null)
                .WithParameter("nYearFromUpdate", null)
                .WithParameter("cNote", model.Note)
                .WithParameter("cStatus", "F")
                .WithParameter("nQId", model.AnQId)
                .ExecuteScript<SpExecCalendarResult>().FirstOrDefault().AnQId;
        }

        /// <summary>
        /// Unlike Add, keeps the entry's own model.CalendarId. Null department and cost driver are
        /// sent as empty strings.
        /// </summary>
        public int Update(TimeRecord model)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.CalendarUpdate200");

            var dateStart = model.DateStart ?? DateTime.Now;
            var dateEnd = model.DateEnd ?? null;
            string department = model.Department ?? string.Empty;
            string costDrv = model.CostDrv ?? string.Empty;

            var returnModel = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("cCalendarId", model.CalendarId)
                .WithParameter("cWorker", model.Worker)
                .WithParameter("cType2New", model.Type)
                .WithParameter("cCostDrv", costDrv)
                .WithParameter("dDateStart", dateStart)
                .WithParameter("dDateEnd", dateEnd)
                .WithParameter("cDept", department)
                .WithParameter("cFinished", "F")
                .WithParameter("cHolidays", "F")
                .WithParameter("cEbolID", null)
                .WithParameter("nYearFromUpdate", null)
                .WithParameter("cNote", model.Note)
                .WithParameter("cStatus", "F")
                .WithParameter("cWorkHourCode", string.Empty)
                .WithParameter("nDayGroup", 0)
                .WithParameter("cWorkShift", string.Empty)
                .WithParameter("nQId", model.AnQId)
                .ExecuteScript<SpExecCalendarResult>().FirstOrDefault();

            // The update script's result is captured before this command, so the returned AnQId
            // never depends on the second call.
            if (model.CalendarId == DefaultCalendarID) // Mark closed edited
            {
                var editSql = SqlResourceHelper.GetResourceContent("TimeAttendance.Calendar202Edited");
                SpCall.WithContext(Context)
                    .WithSql(editSql)
                    .WithParameter("nQId", model.AnQId)
                    .ExecuteCommand();
            }

            return returnModel.AnQId;
        }

        /// <summary>
        /// Always sends calendar "201", whatever model.CalendarId holds. The parameters otherwise
        /// match AddAbsence.
        /// </summary>
        public int UpdateAbsence(TimeRecord model)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.CalendarUpdate201");

            var dateStart = model.DateStart ?? DateTime.Now;
            var dateEnd = model.DateEnd ?? null;

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("cCalendarId", "201")
                .WithParameter("cWorker", model.Worker)
                .WithParameter("cType2New", model.Type)
                .WithParameter("cCostDrv", model.CostDrv)
                .WithParameter("dDateStart", dateStart)
                .WithParameter("dDateEnd", dateEnd)
                .WithParameter("cFinished", "F")
                .WithParameter("cHolidays", "F")
                .WithParameter("cEbolID", null)
                .WithParameter("nYearFromUpdate", null)
                .WithParameter("cNote", model.Note)
                .WithParameter("cStatus", "F")
                .WithParameter("nQId", model.AnQId)
                .ExecuteScript<SpExecCalendarResult>().FirstOrDefault().AnQId;
        }

        /// <summary>
        /// Closes each open entry of the worker at dateTimeEnd, splitting spans that cross midnight
        /// into one entry per day. For example, an entry started 1 Mar 08:00 and closed at 3 Mar
        /// 10:00 gives totalDays = 2. Step 0 updates it to 1 Mar 08:00–23:59:59, step 1 adds 2 Mar
        /// 00:00–23:59:59, and step 2 adds 3 Mar 00:00–10:00. The same model object is reused for
        /// every write.
        /// </summary>
        public void FinishOpenRecords(string worker, int userId, DateTime dateTimeEnd)
        {
            var openRecords = GetOpenRecords(worker);

            foreach (var record in openRecords)
            {
                var model = record.ToResponseModels();
                if (model != null)
                {
                    // Open entries without a start date are skipped and stay open.
                    if (model.DateStart.HasValue)
                    {
                        DateTime dateStart = model.DateStart.Value.Date;
                        DateTime dateEnd = dateTimeEnd.Date;
                        if (dateStart != dateEnd)
                        {
                            // Counts whole days between the two dates. If dateTimeEnd falls on an
                            // earlier day than the start, the count is negative and the loop does
                            // nothing, so the entry stays open.
                            int totalDays = (int)dateEnd.Subtract(dateStart).TotalDays;
                            for (int i = 0; i <= totalDays; i++)
                            {
                                if (i == 0)
                                {
                                    // The existing entry is closed at the end of its own start day
                                    // through Update, which keeps its calendar ID. The later days
                                    // are inserted through Add.
                                    model.DateEnd = new DateTime(dateStart.Year, dateStart.Month, dateStart.Day, 23, 59, 59);
                                    Update(model);
                                }
                                else if (i == totalDays)
                                {
                                    // The last day begins at midnight, i days after the start day,
                                    // and ends at the exact closing time.
                                    DateTime timeStartEnd = new DateTime(dateStart.Year, dateStart.Month, dateStart.Day, 00, 00, 00).AddDays(i);
                                    model.DateStart = timeStartEnd;
                                    model.DateEnd = dateTimeEnd;
                                    Add(model);
                                }
                                else if (i > 0 && i != totalDays)
                                {
                                    // Days in between are covered in full, from 00:00:00 to
                                    // 23:59:59.
                                    DateTime timeStartStart = new DateTime(dateStart.Year, dateStart.Month, dateStart.Day, 00, 00, 00).AddDays(i);
                                    DateTime timeStartEnd = new DateTime(dateStart.Year, dateStart.Month, dateStart.Day, 23, 59, 59).AddDays(i);
                                    model.DateStart = timeStartStart;
                                    model.DateEnd = timeStartEnd;
                                    Add(model);
                                }
                            }
                        }
                        else
                        {
                            // The entry starts and ends on the same day, so it is closed in place.
                            model.DateEnd = dateTimeEnd;
                            Update(model);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A general lookup that the other methods call with different combinations of arguments.
        /// Worker and id may be null. A null model, or one with no workers, sends an empty worker
        /// list.
        /// </summary>
        public IEnumerable<TPACalendarWorkerQuery> GetTPATimeRecords(string worker, int? id, TimeRecord model)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.GetTpaTimeRecords");

            var requestingWorkers = string.Empty;
            if (model != null)
            {
                if (model.Workers != null && model.Workers.Count() > 0)
                {
                    requestingWorkers = model.Workers.ToSqlString(';');
                }
            }

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("Worker", worker)
                .WithParameter("AnQId", id)
                .WithParameter("Workers", requestingWorkers)
                .ExecuteScript<TPACalendarWorkerQuery>();
        }

        /// <summary>
        /// As in GetItems, the end bound is extended to the next midnight so the whole end date is
        /// covered. An empty worker selection is sent as an empty string.
        /// </summary>
        public IEnumerable<OpenRecordsQuery> GetOpenRecordsForAttendances(TimeRecordFilterRequest request)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.GetOpenRecordsForAttendances");

            var requestingWorkers = string.Empty;
            if (request.Workers != null && request.Workers.Count() > 0)
            {
                requestingWorkers = request.Workers.ToSqlString(';');
            }

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("Workers", requestingWorkers)
                .WithParameter("DateStart", request.DateStart.Date)
                .WithParameter("DateEnd", request.DateEnd.Date.AddDays(1))
                .ExecuteScript<OpenRecordsQuery>();
        }

        public IEnumerable<TPACalendarWorkerQuery> GetOpenRecords(string worker)
        {
            // Loads the worker's entries across every calendar and keeps, in memory, those without
            // an end date.
            var records = GetTPATimeRecords(worker, null, null);
            return records.Where(x => !x.AdDateEnd.HasValue);
        }

        /// <summary>
        /// Inserts the entry when no stored entry has its AnQId, otherwise updates it. Either way
        /// it reloads the stored row and returns a new TimeRecord built from it. On insert, the
        /// worker comes from the parameter, the start defaults to now and a null cost driver
        /// becomes empty. The new row is then reloaded by the returned ID.
        /// </summary>
        public TimeRecord Save(TimeRecord model, string worker, int userId)
        {
            // The script's rows are filtered by AnQId again in memory before taking the first.
            var existingModel = GetTPATimeRecords(null, model.AnQId, null).Where(q => q.AnQId == model.AnQId).FirstOrDefault();
            if (existingModel == null)
            {
                var date = model.DateStart ?? DateTime.Now;
                model.DateStart = date;
                model.CostDrv = model.CostDrv == null ? string.Empty : model.CostDrv;
                model.Worker = worker;

                var id = Add(model);

                existingModel = GetTPATimeRecords(null, id, null).FirstOrDefault();
            }
            else
            {
                if (existingModel.AdDateStart != null)
                {
                    var date = existingModel.AdDateStart.Value;
                    // Calendar and worker come from the stored row, so the update goes to the
                    // stored entry's calendar and worker rather than those in the request.
                    model.CalendarId = existingModel.AcCalendarID;
                    model.Worker = existingModel.AcWorker;
                    // Keeps the stored day and replaces only the time. For example, a stored start
                    // of 10 Apr 07:30 with TimeStart 08:00 and TimeEnd 16:30 becomes 10 Apr
                    // 08:00–16:30. When TimeEnd is not later than TimeStart, model.DateEnd keeps
                    // whatever the caller sent.
                    model.DateStart = new DateTime(date.Year, date.Month, date.Day, model.TimeStart.Hours, model.TimeStart.Minutes, model.TimeStart.Seconds);
                    if (model.TimeEnd > model.TimeStart)
                    {
                        DateTime changedDate = model.DateStart.Value.Date;
                        model.DateEnd = new DateTime(changedDate.Year, changedDate.Month, changedDate.Day, model.TimeEnd.Hours, model.TimeEnd.Minutes, model.TimeEnd.Seconds);
                    }
                }

                Update(model);

                existingModel = GetTPATimeRecords(null, model.AnQId, null).FirstOrDefault();
            }

            // The flags become true only for the stored value "T". Any other value, including
            // null, gives false.
            return new TimeRecord
            {
                AnQId = existingModel.AnQId,
                DateStart = existingModel.AdDateStart,
                DateEnd = existingModel.AdDateEnd,
                Department = existingModel.AcDept,
                Type = existingModel.AcType2,
                IsHoliday = existingModel.AcHolidays == "T" ? true : false,
                Finished = existingModel.AcFinished == "T" ? true : false,
                Note = existingModel.AcNote
            };
        }

        /// <summary>
        /// A missing ID returns without effect. Remove only marks the entity for deletion and
        /// nothing here saves the context, so the deletion takes effect when the context is saved.
        /// </summary>
        public void Delete(int anQId)
        {
            var entity = DbEntitySet.Where(q => q.AnQId == anQId).FirstOrDefault();
            if (entity == null) { return; }
            DbEntitySet.Remove(entity);
        }

        /// <summary>
        /// Looks only at open entries in calendar "202" and takes the first one. Elapsed time runs
        /// from its start to the current local time; an entry started 2.5 hours ago gives 9,000,000
        /// ms. With no open entry, or one without a start, InProgress is false and Milliseconds is
        /// 0.
        /// </summary>
        public TimeRecordOpenRecordType GetOpenType(string worker)
        {
            var openRecord = GetTPATimeRecords(worker, null, null).Where(s => s.AcCalendarID == DefaultCalendarID && s.AdDateEnd == null).FirstOrDefault();
            if (openRecord != null)
            {
                if (openRecord.AdDateStart != null)
                {
                    var time = DateTime.Now - openRecord.AdDateStart.Value;
                    int milliseconds = (int)time.TotalMilliseconds;
                    return new TimeRecordOpenRecordType()
                    {
                        InProgress = true,
                        Milliseconds = milliseconds,
                        CalendarType = openRecord.AcType2
                    };
                }
            }
            return new TimeRecordOpenRecordType()
            {
                InProgress = false,
                Milliseconds = 0
            };
        }

        /// <summary>
        /// Adds entries for each listed worker, but only when both start and end are set. Dates and
        /// times are captured before the loop because AddNewRecord overwrites model.DateStart and
        /// DateEnd. The shared model is changed for each worker. A same-day span gives one entry.
        /// Otherwise each day gets the same start and end time: 1 Mar 08:00 to 3 Mar 16:00 gives
        /// 08:00–16:00 on 1, 2 and 3 Mar.
        /// </summary>
        public void AddNewRecords(TimeRecord model)
        {
            if (model.DateStart != null && model.DateEnd != null)
            {
                DateTime dateStart = model.DateStart.Value.Date;
                DateTime dateEnd = model.DateEnd.Value.Date;
                var originalTimeStart = model.DateStart.Value.TimeOfDay;
                var originalTimeEnd = model.DateEnd.Value.TimeOfDay;
                foreach (var worker in model.Workers)
                {
                    model.Worker = worker;
                    if (dateStart == dateEnd)
                    {
                        if (model.IsAbsence)
                        {
                            AddAbsence(model);
                        }
                        else
                        {
                            Add(model);
                        }
                        continue;
                    }
                    // If the end date is before the start date, neither branch runs and nothing is
                    // added for that worker.
                    if (dateStart != dateEnd && dateEnd > dateStart)
                    {
                        int totalDays = (int)dateEnd.Subtract(dateStart).TotalDays;
                        var timeStart = originalTimeStart;
                        var timeEnd = originalTimeEnd;
                        TimeSpan newTimeEnd = timeEnd;
                        // Handles an overnight span of exactly one day. For example, 1 Mar 22:00
                        // to 2 Mar 06:00 becomes 1 Mar 22:00–23:59:59 and 2 Mar 00:00–06:00.
                        if (totalDays == 1 && timeStart > timeEnd)
                        {
                            for (int i = 0; i <= totalDays; i++)
                            {
                                // Step 0 keeps the original start and ends at 23:59:59. Step 1
                                // starts at midnight and ends at the original end time.
                                timeStart = i == 1 ? new TimeSpan(00, 00, 00) : timeStart;
                                timeEnd = i == 0 ? new TimeSpan(23, 59, 59) : newTimeEnd;
                                AddNewRecord(model, timeStart, timeEnd, dateStart, dateEnd, i);
                            }
                        }
                        else
                        {
                            for (int i = 0; i <= totalDays; i++)
                            {
                                AddNewRecord(model, timeStart, timeEnd, dateStart, dateEnd, i);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the stored entry, converts it and sets AnQId to 0 so it is sent to the insert
        /// script as a new entry. Add then stores the copy under DefaultCalendarID.
        /// </summary>
        public void Copy(int anQId)
        {
            var record = GetTPATimeRecords(null, anQId, null).Where(q => q.AnQId == anQId).FirstOrDefault();
            var copiedRecord = record.ToResponseModels();
            if (copiedRecord != null)
            {
                copiedRecord.AnQId = 0;
            }
            Add(copiedRecord);
        }

        /// <summary>
        /// Matches entries in memory before deleting. The worker must be in the list and the type
        /// must be equal. The start must fall at or after model.DateStart cut to the minute. The
        /// entry needs an end strictly before model.DateEnd cut to the minute plus one minute.
        /// model.DateStart and DateEnd must have values, because .Value throws otherwise.
        /// </summary>
        public bool DeleteRecords(TimeRecord model)
        {
            var records = GetTPATimeRecords(null, null, model)
                .Where(q =>
                model.Workers.Contains(q.AcWorker) &&
                q.AdDateStart.Value >= model.DateStart.Value.AddTicks(-(model.DateStart.Value.Ticks % TimeSpan.TicksPerMinute)) &&
                q.AdDateEnd.HasValue &&
                q.AdDateEnd.Value < model.DateEnd.Value.AddTicks(-(model.DateEnd.Value.Ticks % TimeSpan.TicksPerMinute)).AddMinutes(1) &&
                q.AcType2 == model.Type
                ).Select(q => q.AnQId).ToList();

            // Returns false when nothing matches, before any deletion is attempted.
            if (records == null || records.Count() == 0) { return false; }

            // For absences, the matched IDs only decide whether to go on. The script deletes by
            // worker list, type and calendar "201", using the unrounded dates.
            if (model.IsAbsence)
            {
                string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.DeleteAbsence");

                SpCall.WithContext(Context)
                    .WithSql(sql)
                    .WithParameter("Workers", model.Workers.ToSqlString(';'))
                    .WithParameter("DateStart", model.DateStart)
                    .WithParameter("DateEnd", model.DateEnd)
                    .WithParameter("CalType", "201")
                    .WithParameter("AbsenceType", model.Type)

                    .ExecuteCommand();
            }
            else
            {
                // Other entries are removed by their matched IDs. As in Delete, the removal is
                // only staged on the context.
                var recordsToDelete = DbEntitySet.Where(q => records.Contains(q.AnQId)).ToList();

                if (recordsToDelete == null || recordsToDelete.Count() == 0) { return false; }
                DbEntitySet.RemoveRange(recordsToDelete);
            }

            return true;
        }

        /// <summary>
        /// Leave figures come from the current year's vacation row, or from the previous year's
        /// when none exists; with neither, they are 0. Used and planned days come from
        /// GetUsedVacation, and their sum is the total, for example 5 + 3 = 8.
        /// </summary>
        public TimeRecordTotal GetTotals(TimeRecordFilterRequest request, string worker)
        {
            var year = DateTime.Now.Year;
            var personVacationData = GetPersonVacation(worker, year);
            var usedVacation = GetUsedVacation(worker);
            if (personVacationData == null)
            {
                personVacationData = GetPersonVacation(worker, (year - 1));
            }

            var totals = new TimeRecordTotal
            {
                GrantedLeaveDays = personVacationData?.AllowedLeave ?? 0,
                UsedLeaveDays = personVacationData?.UsedLeave ?? 0,
                RemainingLeaveDays = personVacationData?.RemainingLeave ?? 0,
                AlreadyUsedLeaveDays = usedVacation.UsedDays,
                PlannedLeaveDays = usedVacation.FreeDays,
                TotalLeaveDays = (usedVacation.UsedDays + usedVacation.FreeDays)
            };

            return totals;
        }

        /// <summary>
        /// Returns every cost driver name, unfiltered and unordered.
        /// </summary>
        public List<CostDriversFilterData> GetCostDrvFilterDropdownData()
        {
            return Context.VHeCostDrivers
                .Select(x => new CostDriversFilterData
                {
                    Name = x.acCostDrv,
                })
                .ToList();
        }

        /// <summary>
        /// Lowercasing both sides makes the prefix match ignore case. A null or empty term returns
        /// all entries. Results are sorted by name and capped at 100.
        /// </summary>
        public IQueryable<VHeCostDrvActive> GetCostDrivers(string searchTerm)
        {
            return Context.VHeCostDrivers
                .Where(x => String.IsNullOrEmpty(searchTerm) ||
                            x.acCostDrv.ToLower().StartsWith(searchTerm.ToLower()))
                .OrderBy(o => o.acCostDrv)
                .Take(100);
        }

        /// <summary>
        /// Returns null when the script yields no row for that year. GetTotals relies on this to
        /// fall back to the previous year.
        /// </summary>
        private VacationQuery GetPersonVacation(string worker, int year)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.GetVacation");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("year", year)
                .WithParameter("worker", worker)
                .ExecuteScript<VacationQuery>().FirstOrDefault();
        }

        /// <summary>
        /// Returns the first row of the script's result.
        /// </summary>
        private VacationDays GetUsedVacation(string worker)
        {
            string sql = SqlResourceHelper.GetResourceContent("TimeAttendance.GetUsedVacation");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("worker", worker)
                .ExecuteScript<VacationDays>().FirstOrDefault();
        }

        /// <summary>
        /// Places both times on the start date shifted by numOfDays. For example, startDate 1 Mar,
        /// numOfDays 2 and startTime 08:00 give 3 Mar 08:00. The filled-in model then goes to
        /// AddAbsence or Add, depending on IsAbsence.
        /// </summary>
        private void AddNewRecord(TimeRecord model, TimeSpan startTime, TimeSpan endTime, DateTime startDate, DateTime endDate, int numOfDays)
        {
            model.DateStart = new DateTime(startDate.Year, startDate.Month, startDate.Day, startTime.Hours, startTime.Minutes, startTime.Seconds).AddDays(numOfDays);
            model.DateEnd = new DateTime(startDate.Year, startDate.Month, startDate.Day, endTime.Hours, endTime.Minutes, endTime.Seconds).AddDays(numOfDays);
            if (model.IsAbsence)
            {
                AddAbsence(model);
                return;
            }
            Add(model);
        }
    }
}
