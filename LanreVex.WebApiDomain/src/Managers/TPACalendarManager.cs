/*
 * Reads, writes and splits time-attendance calendar records, and imports holidays, all through the
 * database context shared with BaseManager. Reads run stored procedures or SQL scripts loaded by
 * SqlResourceHelper, either through SpCall or through a raw ADO.NET command where a procedure
 * returns two result sets. The rows are then filtered and sorted in memory. Writes go through
 * insert and update scripts for calendars 202 and 201. Multi-day or still-open entries are split
 * into one record per day by reusing a single TimeRecord and calling Add or AddAbsence for each
 * day. Deletions through DbEntitySet are only staged and take effect when the caller saves the
 * context, while the holiday import and conflict check keep one connection open so the session
 * temp tables they fill stay visible to the procedures that follow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using SELTATIX.Contracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using TimeRecord = LanreVex.WebApi.Contracts.TimeRecord;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Context, the shared database context, and DbEntitySet, the TPACalendar set, are used
    /// throughout without being declared here, so they come from BaseManager. Reads go either
    /// through ADO.NET commands on the context's connection or through SpCall with SQL text loaded
    /// by SqlResourceHelper.
    /// </summary>
    public class TPACalendarManager : BaseManager<TPACalendar>, ITPACalendarManager
    {
        /// <summary>
        /// Calendar ID that Add always writes, and so do the day-splitting paths that call it.
        /// GetSalaryImportReports requires it, Update checks it to run the Calendar202Edited
        /// script, and GetOpenType uses it to find a running record.
        /// </summary>
        private const string DefaultCalendarID = "202";
        /// <summary>
        /// Entry type sent to pHR_CalendarRecord when an import request leaves EntryTypeSetOf null.
        /// </summary>
        private const string DefaultEntryTypeSetOf = "DRP";
        /// <summary>
        /// Format used by the keyword search to render start and end times, so a keyword such as
        /// "08:3" matches both 08:30 and 08:35.
        /// </summary>
        private const string TimeFormat24Hrs = "HH:mm";

        /// <summary>
        /// The context is handed to BaseManager. This class keeps no other state, so each call
        /// works only through the database.
        /// </summary>
        public TPACalendarManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Loads both result sets of pHR_GetTimeRecords. It then runs the same keyword, department,
        /// cost-driver and work-obligation filter over the actual and the planned records, newest
        /// start first.
        /// </summary>
        public TimeRecordsModel GetTimeRecords(TimeRecordFilterRequest request, string worker, int userId)
        {
            // When no workers are selected, the query is limited to the calling worker.
            if (request.Workers == null || request.Workers.Count == 0)
            {
                // This writes into the caller's request object, so afterwards the request carries
                // the worker list, and GetItems sends it as @SelectedWorkers.
                request.Workers = new List<string> { worker };
            }

            var items = GetItems(request, worker, userId);

            // ToList materializes the filtered sequence, so the model holds lists instead of
            // deferred queries that would rerun the filter on every enumeration.
            items.TimeRecords = FilterAndSortRecords(items.TimeRecords, request).ToList();
            items.PlannedTimeRecords = FilterAndSortRecords(items.PlannedTimeRecords, request).ToList();

            return items;
        }

        /// <summary>
        /// Passes isPlanned as true, so GetItems skips the actual rows and fills only the planned
        /// list. Unlike GetTimeRecords, the request's worker list is not replaced with the calling
        /// worker here.
        /// </summary>
        public List<TimeRecordQuery> GetPlannedRecords(TimeRecordFilterRequest request, string worker, int userId)
        {
            var items = GetItems(request, worker, userId, true);

            // The keyword test here is case-sensitive. It keeps records whose worker department
            // starts with the keyword or whose type name contains it. Cost drivers, departments
            // and work obligations filter only when their lists are non-empty, and the latest
            // start comes first.
            return items
                .PlannedTimeRecords
                .Where(q => (string.IsNullOrEmpty(request.Keywords)
                    || (q.AcWorkerDept != null && q.AcWorkerDept.StartsWith(request.Keywords))
                    || q.AcTypeName.Contains(request.Keywords))
                    && (request.Departments == null || request.Departments.Count() == 0 || request.Departments.Contains(q.AcWorkerDept))
                    && (request.CostDrivers == null || request.CostDrivers.Count() == 0 || request.CostDrivers.Contains(q.AcCostDrv))
                    && (request.WorkObligations == null || request.WorkObligations.Count() == 0 || request.WorkObligations.Contains(q.AcTypeCode)))
                .OrderByDescending(s => s.AdDateStart)
                .ToList();
        }

        /// <summary>
        /// Uses only the actual records and applies only the department and work-obligation
        /// filters, so keywords and cost drivers in the request have no effect here. Results are
        /// grouped by worker code, and within one worker the newest start comes first.
        /// </summary>
        public List<TimeRecordQuery> GetTimeAttendance(TimeRecordFilterRequest request, string worker, int userId)
        {
            return GetItems(request, worker, userId)
                .TimeRecords
                .Where(q => (request.Departments == null || request.Departments.Count() == 0 || request.Departments.Contains(q.AcWorkerDept))
                    && (request.WorkObligations == null || request.WorkObligations.Count() == 0 || request.WorkObligations.Contains(q.AcTypeCode)))
                .OrderBy(s => s.AcWorker)
                .ThenByDescending(s => s.AdDateStart)
                .ToList();
        }

        /// <summary>
        /// Reads pHR_GetTimeAttendance, which also receives the department list. The department
        /// filter is then repeated in memory together with a work-obligation filter on AcType2.
        /// </summary>
        public IEnumerable<TimeAttendanceQuery> GetTimeAttendances(TimeRecordFilterRequest request, string worker, int userId)
        {
            // A null worker is sent as an empty string.
            worker ??= string.Empty;

            // The procedure result is materialized first and then joined in memory with
            // VHrPrsnAutho. Only attendances whose worker appears in that view are kept.
            var attendances = GetAttendances(request, worker, userId)
                .ToList()
                .Join(Context.VHrPrsnAutho, a => a.AcWorker, p => p.AcWorker, (a, p) => a);

            // Join on an in-memory list builds its lookup from the whole VHrPrsnAutho view and
            // yields one row per matching pair, so a worker listed twice in that view gives
            // duplicated attendances. The join, filter and ordering by worker code run only when
            // the result is enumerated.
            return attendances
                .Where(q => (request.Departments == null || request.Departments.Count() == 0 || request.Departments.Contains(q.AcWorkerDept))
                    && (request.WorkObligations == null || request.WorkObligations.Count() == 0 || request.WorkObligations.Contains(q.AcType2)))
                .OrderBy(s => s.AcWorker);
        }

        /// <summary>
        /// Keeps only actual records in calendar 202 that have an AcET value, then applies the
        /// department and work-obligation filters. AsQueryable wraps the in-memory sequence, so any
        /// further query operators a caller adds also run in memory, not in the database.
        /// </summary>
        public IQueryable<TimeRecordQuery> GetSalaryImportReports(TimeRecordFilterRequest request, string worker, int userId)
        {
            return GetItems(request, worker, userId)
                .TimeRecords
                .Where(s => s.AcCalendarId == DefaultCalendarID && s.AcET != null)
                .Where(q => request.Departments == null || !request.Departments.Any() || request.Departments.Contains(q.AcWorkerDept))
                .Where(q => request.WorkObligations == null || !request.WorkObligations.Any() || request.WorkObligations.Contains(q.AcTypeCode))
                .AsQueryable();
        }

        /// <summary>
        /// Converts the actual records with ToResponseModels and keeps those in calendar 201 or
        /// 000. No request filter is applied beyond what the procedure itself received, and the
        /// Where runs again on each enumeration of the returned sequence.
        /// </summary>
        public IEnumerable<TimeRecordResponse> GetAllAbsences(TimeRecordFilterRequest request, string worker, int userId)
        {
            return GetItems(request, worker, userId)
                .TimeRecords
                .ToResponseModels()
                .Where(q => q.CalendarId == "201" || q.CalendarId == "000");
        }

        /// <summary>
        /// Only the date part of DateStart is sent. The rest of the request is not read.
        /// </summary>
        public IEnumerable<WorkShiftQuery> GetWorkHoursByDate(TimeRecordFilterRequest request)
        {
            // The SQL text is loaded from an embedded resource by name on every call, and SpCall
            // runs it with the parameters given.
            var scriptResources = SqlResourceHelper.GetResourceContent("TimeAttendance.GetWorkHoursByDate");

            return SpCall
                .WithContext(Context)
                .WithSql(scriptResources)
                .WithParameter("Date", request.DateStart.Date)
                .ExecuteScript<WorkShiftQuery>();
        }

        /// <summary>
        /// Returns the first row of the GetPlannedWorkHours script, or null when it yields none.
        /// Null start or end dates are sent to the script as they are.
        /// </summary>
        public TimePlannedQuery GetPlannedWorkHours(string worker, DateTime? startDate, DateTime? endDate)
        {
            var scriptResources = SqlResourceHelper.GetResourceContent("TimeAttendance.GetPlannedWorkHours");

            return SpCall
                .WithContext(Context)
                .WithSql(scriptResources)
                .WithParameter("Worker", worker)
                .WithParameter("StartDate", startDate)
                .WithParameter("EndDate", endDate)
                .ExecuteScript<TimePlannedQuery>()
                .FirstOrDefault();
        }

        /// <summary>
        /// Runs pHR_GetTimeRecords through an ADO.NET command on the context's connection and reads
        /// its two result sets in turn with one reader. The worker argument is the calling worker,
        /// while request.Workers holds the selection.
        /// </summary>
        private TimeRecordsModel GetItems(TimeRecordFilterRequest request, string worker, int userId, bool isPlanned = false)
        {
            var records = new List<TimeRecordQuery>();
            var plannedRecords = new List<TimeRecordQuery>();

            // The command is created on the DbContext's own connection, so it shares that
            // connection's open or closed state with the other calls in this manager.
            using (var cmd = Context.Database.GetDbConnection().CreateCommand())
            {
                cmd.CommandText = "pHR_GetTimeRecords";
                cmd.CommandType = CommandType.StoredProcedure;
                // Loading a long date range can exceed the default command timeout, so this allows
                // 500 seconds.
                cmd.CommandTimeout = 500;
                // List filters are flattened with ToSqlString(';'), so @SelectedWorkers, @AcActive
                // and @WorkerStatuses each carry one delimited string.
                cmd.Parameters.Add(new SqlParameter("@userId", userId));
                cmd.Parameters.Add(new SqlParameter("@Worker", worker ?? string.Empty));
                cmd.Parameters.Add(new SqlParameter("@SelectedWorkers", request.Workers.ToSqlString(';')));
                cmd.Parameters.Add(new SqlParameter("@AcActive", request.WorkingStatuses.ToSqlString(';')));
                cmd.Parameters.Add(new SqlParameter("@WorkerStatuses", request.EmploymentStatuses.ToSqlString(';')));
                // Only the date part of DateStart is sent, so the range starts at midnight of the
                // first requested day.
                cmd.Parameters.Add(new SqlParameter("@DateStart", request.DateStart.Date));
                // The end date is moved to midnight of the following day so that the whole of the
                // last requested day falls inside the range. For example, DateEnd 2024-03-10 15:30
                // is sent as 2024-03-11 00:00.
                cmd.Parameters.Add(new SqlParameter("@DateEnd", request.DateEnd.Date.AddDays(1)));

                // The connection is shared with the DbContext and may already be open. It is only
                // opened when it is closed.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                // The reader starts on the first result set, which holds the actual records.
                var reader = cmd.ExecuteReader();

                if (!isPlanned)
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Each row is mapped by column name through MapDataReaderToTimeRecord.
                            records.Add(MapDataReaderToTimeRecord(reader));
                        }
                    }
                }

                // The procedure returns two result sets: actual records first, then planned
                // records. NextResult is still called when isPlanned skips the first set, because
                // it moves past unread rows. That way the planned set is always reached.
                if (reader.NextResult())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Planned rows go through a different mapper because that result set
                            // has other columns, for example acDept instead of acWorkerDept.
                            plannedRecords.Add(MapDataReaderToPlannedTimeRecord(reader));
                        }
                    }
                }

                // Closing the reader frees the connection for the next command. The using block
                // then disposes the command itself.
                reader.Close();
            }

            // Actual records are returned as read. Planned records are cut to those whose end date
            // falls on or before the last requested day, and a planned record with no end date is
            // dropped. For example, with DateEnd 10 Mar, a planned record ending 11 Mar 02:00 is
            // excluded even though it started within the range.
            var timeRecords = new TimeRecordsModel
            {
                TimeRecords = records,
                PlannedTimeRecords = plannedRecords.Where(x => x.AdDateEnd.HasValue && x.AdDateEnd.Value.Date <= request.DateEnd.Date).ToList(),
            };

            return timeRecords;
        }

        private IEnumerable<TimeAttendanceQuery> GetAttendances(TimeRecordFilterRequest request, string worker, int userId)
        {
            return SpCall
                .WithContext(Context)
                .WithParameter("@userId", userId)
                .WithParameter("@Worker", worker ?? string.Empty)
                .WithParameter("@SelectedWorkers", request.Workers.ToSqlString(';'))
                .WithParameter("@WorkerStatuses", request.EmploymentStatuses.ToSqlString(';'))
                .WithParameter("@AcActive", request.WorkingStatuses.ToSqlString(';'))
                .WithParameter("@DateStart", request.DateStart.Date)
                .WithParameter("@DateEnd", request.DateEnd.Date)
                .WithParameter("@Departments", request.Departments.ToSqlString(';'))
                .WithSpName("pHR_GetTimeAttendance")
                .ExecuteScript<TimeAttendanceQuery>()
                .AsNoTracking();
        }

        /// <summary>
        /// Inserts a record into calendar 202 through the CalendarInsert200 script and returns the
        /// AnQId from the script's first result row. Any CalendarId the model holds is ignored. A
        /// missing DateStart becomes the current local time, and a missing DateEnd is sent as null,
        /// which leaves the record without an end. The finished, holiday and status flags are
        /// always sent as "F".
        /// </summary>
        public int Add(TimeRecord model)
        {
            var commandText = SqlResourceHelper.GetResourceContent("TimeAttendance.CalendarInsert200");

            // model.AnQId is sent as nQId, and Copy resets it to 0 before calling here. The value
            // returned comes from the script's result, not from the model.
            return SpCall
                .WithContext(Context)
                .WithSql(commandText)
                .WithParameter("cCalendarId", DefaultCalendarID)
                .WithParameter("cWorker", model.Worker)
                .WithParameter("cType2New", model.Type)
                .WithParameter("cCostDrv", model.CostDrv)
                .WithParameter("dDateStart", model.DateStart ?? DateTime.Now)
                .WithParameter("dDateEnd", model.DateEnd ?? null)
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
                .WithParameter("cLocation", model.Location ?? string.Empty)
                .WithParameter("nQId", model.AnQId)
                .ExecuteScript<SpExecCalendarResult>()
                .AsEnumerable()
                .FirstOrDefault()
                .AnQId;
        }

        /// <summary>
        /// Follows the same pattern as Add, but for calendar 201 and with the CalendarInsert201
        /// script. It sends no department, work-hour code, day group, shift or location parameters.
        /// </summary>
        public int AddAbsence(TimeRecord model)
        {
            var commandText = SqlResourceHelper.GetResourceContent("TimeAttendance.CalendarInsert201");

            return SpCall
                .WithContext(Context)
                .WithSql(commandText)
                .WithParameter("cCalendarId", "201")
                .WithParameter("cWorker", model.Worker)
                .WithParameter("cType2New", model.Type)
                .WithParameter("cCostDrv", model.CostDrv)
                .WithParameter("dDateStart", model.DateStart ?? DateTime.Now)
                .WithParameter("dDateEnd", model.DateEnd ?? null)
                .WithParameter("cFinished", "F")
                .WithParameter("cHolidays", "F")
                .WithParameter("cEbolID", null)
                .WithParameter("nYearFromUpdate", null)
                .WithParameter("cNote", model.Note)
                .WithParameter("cStatus", "F")
                .WithParameter("nQId", model.AnQId)
                .ExecuteScript<SpExecCalendarResult>()
                .AsEnumerable()
                .FirstOrDefault()
                .AnQId;
        }

        /// <summary>
        /// Updates the record identified by AnQId through the CalendarUpdate200 script. Unlike Add,
        /// it keeps the model's own CalendarId. A null cost driver or department is sent as an
        /// empty string, and the returned value is the AnQId read from the script's first row.
        /// </summary>
        public int Update(TimeRecord model)
        {
            var commandText = SqlResourceHelper.GetResourceContent("TimeAttendance.CalendarUpdate200");

            // calendarRecord is held until the optional follow-up script has run, so the ID is
            // returned only after both steps complete.
            var calendarRecord = SpCall
                .WithContext(Context)
                .WithSql(commandText)
                .WithParameter("cCalendarId", model.CalendarId)
                .WithParameter("cWorker", model.Worker)
                .WithParameter("cType2New", model.Type)
                .WithParameter("cCostDrv", model.CostDrv ?? string.Empty)
                .WithParameter("dDateStart", model.DateStart ?? DateTime.Now)
                .WithParameter("dDateEnd", model.DateEnd ?? null)
                .WithParameter("cDept", model.Department ?? string.Empty)
                .WithParameter("cFinished", "F")
                .WithParameter("cHolidays", "F")
                .WithParameter("cEbolID", null)
                .WithParameter("nYearFromUpdate", null)
                .WithParameter("cNote", model.Note)
                .WithParameter("cStatus", "F")
                .WithParameter("cWorkHourCode", string.Empty)
                .WithParameter("nDayGroup", 0)
                .WithParameter("cWorkShift", string.Empty)
                .WithParameter("cLocation", model.Location ?? string.Empty)
                .WithParameter("nQId", model.AnQId)
                .ExecuteScript<SpExecCalendarResult>()
                .AsEnumerable()
                .FirstOrDefault();

            // Edits to calendar 202 records run an extra script for the same AnQId after the main
            // update.
            if (model.CalendarId == DefaultCalendarID)
            {
                var scriptResource = SqlResourceHelper.GetResourceContent("TimeAttendance.Calendar202Edited");

                SpCall
                    .WithContext(Context)
                    .WithSql(scriptResource)
                    .WithParameter("nQId", model.AnQId)
                    .ExecuteCommand();
            }

            return calendarRecord.AnQId;
        }

        /// <summary>
        /// Updates through CalendarUpdate201 and always targets calendar 201. Department is always
        /// sent as an empty string, and CostDrv is passed without the empty-string fallback that
        /// Update uses.
        /// </summary>
        public int UpdateAbsence(TimeRecord model)
        {
            var commandText = SqlResourceHelper.GetResourceContent("TimeAttendance.CalendarUpdate201");

            return SpCall
                .WithContext(Context)
                .WithSql(commandText)
                .WithParameter("cCalendarId", "201")
                .WithParameter("cWorker", model.Worker)
                .WithParameter("cType2New", model.Type)
                .WithParameter("cCostDrv", model.CostDrv)
                .WithParameter("dDateStart", model.DateStart ?? DateTime.Now)
                .WithParameter("dDateEnd", model.DateEnd ?? null)
                .WithParameter("cDept", string.Empty)
                .WithParameter("cFinished", "F")
                .WithParameter("cHolidays", "F")
                .WithParameter("cEbolID", null)
                .WithParameter("nYearFromUpdate", null)
                .WithParameter("cNote", model.Note)
                .WithParameter("cStatus", "F")
                .WithParameter("cWorkHourCode", string.Empty)
                .WithParameter("cLocation", model.Location ?? string.Empty)
                .WithParameter("nQId", model.AnQId)
                .ExecuteScript<SpExecCalendarResult>()
                .AsEnumerable()
                .FirstOrDefault()
                .AnQId;
        }

        /// <summary>
        /// Closes every record of the worker that has no end date at dateTimeEnd. A record that
        /// started on an earlier day is split into one record per day.
        /// </summary>
        public void FinishOpenRecords(string worker, int userId, DateTime dateTimeEnd)
        {
            // GetOpenRecords returns a materialized list, so the updates and inserts below don't
            // change the sequence being looped over.
            var records = GetOpenRecords(worker);

            foreach (var record in records)
            {
                // Each open record is converted to a TimeRecord, which Update and Add accept. A
                // record whose conversion gives null is skipped.
                var model = record.ToResponseModels();

                if (model is null) continue;

                // A record that started on an earlier day than dateTimeEnd has to be split at
                // midnight. A record that started on the same day is simply closed at dateTimeEnd.
                if (model.DateStart != null && model.DateStart.Value.Date != dateTimeEnd.Date)
                {
                    // dateDiff counts the midnights between the start day and the end day, for
                    // example 10 Mar to 12 Mar gives 2. When dateTimeEnd lies on a day before the
                    // start, dateDiff is negative, the loop body never runs, and the record stays
                    // open.
                    var dateTimeStart = model.DateStart.Value.Date;
                    var dateDiff = (int)dateTimeEnd.Date.Subtract(dateTimeStart).TotalDays;

                    // The open record is split into one record per calendar day. Index 0 closes
                    // the original record, the last index starts a new record on the final day,
                    // and the indexes between fill the whole days. For example, an open record
                    // from 10 Mar 08:00 finished on 12 Mar gives three records: 10 Mar until
                    // 23:59:59, 11 Mar 00:00 to 23:59:59, and 12 Mar from 00:00 to dateTimeEnd.
                    for (var i = 0; i <= dateDiff; i++)
                    {
                        if (i == 0)
                        {
                            // The first day ends at 23:59:59, one second before midnight, so the
                            // next day's record can begin at 00:00:00 without overlapping it.
                            model.DateEnd = new DateTime(dateTimeStart.Year, dateTimeStart.Month, dateTimeStart.Day, 23, 59, 59);

                            // Update keeps the original AnQId for the first day. Add is used for
                            // the following days, and the same model instance is reused, so each
                            // later call sees the dates set on the earlier iterations.
                            Update(model);
                        }
                        else if (i == dateDiff)
                        {
                            // The final day starts at its own midnight, found by adding i days to
                            // the start day.
                            var dateTime = new DateTime(dateTimeStart.Year, dateTimeStart.Month, dateTimeStart.Day, 0, 0, 0)
                                .AddDays(i);

                            model.DateStart = dateTime;
                            model.DateEnd = dateTimeEnd;

                            // Add always writes to calendar 202, so the later day records land
                            // there whatever calendar the original record was in.
                            Add(model);
                        }
                        else
                        {
                            // A middle day covers the whole day, from 00:00:00 to 23:59:59.
                            var startDateTime = new DateTime(dateTimeStart.Year, dateTimeStart.Month, dateTimeStart.Day, 0, 0, 0)
                                .AddDays(i);
                            var endDateTime = new DateTime(dateTimeStart.Year, dateTimeStart.Month, dateTimeStart.Day, 23, 59, 59)
                                .AddDays(i);

                            model.DateStart = startDateTime;
                            model.DateEnd = endDateTime;

                            Add(model);
                        }
                    }
                }
                else if (model.DateStart != null)
                {
                    // Same-day case: only the end is set, and the existing AnQId is updated. A
                    // record without DateStart falls through both branches and stays open.
                    model.DateEnd = dateTimeEnd;

                    Update(model);
                }
            }
        }

        /// <summary>
        /// Reads calendar records through the GetTpaTimeRecords script. Worker, AnQId, a worker
        /// list taken from model, and optional start and end dates are all passed as parameters,
        /// and null arguments are sent as null.
        /// </summary>
        public IEnumerable<TPACalendarWorkerQuery> GetTPATimeRecords(string worker, int? id, TimeRecord model, DateTime? startDate = null, DateTime? endDate = null)
        {
            var scriptResources = SqlResourceHelper.GetResourceContent("TimeAttendance.GetTpaTimeRecords");

            string workers = string.Empty;
            // With no model, or a model with an empty worker list, Workers is sent as an empty
            // string.
            if (model != null)
                if (model.Workers != null && model.Workers.Count() > 0)
                {
                    workers = model.Workers.ToSqlString(';');
                }

            return SpCall
                .WithContext(Context)
                .WithSql(scriptResources)
                .WithParameter("Worker", worker)
                .WithParameter("AnQId", id)
                .WithParameter("Workers", workers)
                .WithParameter("StartDate", startDate)
                .WithParameter("EndDate", endDate)
                .ExecuteScript<TPACalendarWorkerQuery>();
        }

        /// <summary>
        /// The date range follows the same rule as GetItems: DateEnd is moved to the following
        /// midnight so the whole last day is included.
        /// </summary>
        public IEnumerable<OpenRecordsQuery> GetOpenRecordsForAttendances(TimeRecordFilterRequest request)
        {
            var scriptResources = SqlResourceHelper.GetResourceContent("TimeAttendance.GetOpenRecordsForAttendances");

            string workers = string.Empty;
            // With no workers given, an empty list string is sent.
            if (request.Workers != null && request.Workers.Count() > 0)
            {
                workers = request.Workers.ToSqlString(';');
            }

            return SpCall
                .WithContext(Context)
                .WithSql(scriptResources)
                .WithParameter("Workers", workers)
                .WithParameter("DateStart", request.DateStart.Date)
                .WithParameter("DateEnd", request.DateEnd.Date.AddDays(1))
                .ExecuteScript<OpenRecordsQuery>();
        }

        public IEnumerable<TPACalendarWorkerQuery> GetOpenRecords(string worker)
        {
            // Open records are those with no end date, taken from all of the worker's records
            // without a date limit.
            return GetTPATimeRecords(worker, null, null).Where(x => !x.AdDateEnd.HasValue).ToList();
        }

        /// <summary>
        /// Inserts or updates one record for the worker. The returned TimeRecord is built from what
        /// is read back from the database, not from the input model. A new record takes the given
        /// worker, and a missing start time or cost driver is filled in before the insert.
        /// </summary>
        public TimeRecord Save(TimeRecord model, string worker, int userId)
        {
            // The existing record is only looked up among records starting within the last six
            // months. An older AnQId is therefore treated as new and added again.
            var startDate = DateTime.Now.AddMonths(-6);
            // The lookup passes the worker, the AnQId and the six-month start date, with no end
            // date. The FirstOrDefault predicate then requires the exact AnQId among the rows
            // returned.
            var response = GetTPATimeRecords(worker, model.AnQId, null, startDate).FirstOrDefault(q => q.AnQId == model.AnQId);

            if (response == null)
            {
                model.DateStart = model.DateStart ?? DateTime.Now;
                model.CostDrv = model.CostDrv ?? string.Empty;
                model.Worker = worker;

                int id = Add(model);
                // The record is read back by its new ID so the returned model reflects what the
                // insert script stored.
                response = GetTPATimeRecords(null, id, null).FirstOrDefault();
            }
            else
            {
                if (response.AdDateStart.HasValue)
                {
                    // Only an existing record with a start date gets its times rewritten.
                    // Otherwise the model goes to Update exactly as supplied.
                    var dtDate = response.AdDateStart.Value;

                    // When the stored record has a start date, CalendarId and Worker are taken
                    // from it, so Save cannot move such a record to another calendar or worker.
                    model.CalendarId = response.AcCalendarID;
                    model.Worker = response.AcWorker;
                    // The stored day is kept and only the time of day from TimeStart is applied.
                    // The end time is set only when it is later than the start time, so an edit
                    // can never produce an end before the start on the same day.
                    model.DateStart = new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, model.TimeStart.Hours, model.TimeStart.Minutes, model.TimeStart.Seconds);

                    // For example, a stored start of 10 Mar 07:00 with TimeStart 08:00 and TimeEnd
                    // 16:30 gives 10 Mar 08:00 to 10 Mar 16:30. With TimeEnd 06:00, or equal to
                    // TimeStart, DateEnd keeps whatever value the model came with.
                    if (model.TimeEnd > model.TimeStart)
                    {
                        var dtDateStart = model.DateStart.Value.Date;
                        model.DateEnd = new DateTime(dtDateStart.Year, dtDateStart.Month, dtDateStart.Day, model.TimeEnd.Hours, model.TimeEnd.Minutes, model.TimeEnd.Seconds);
                    }
                }

                // Update also runs the calendar-202 follow-up script when CalendarId is 202.
                Update(model);
                response = GetTPATimeRecords(null, model.AnQId, null).FirstOrDefault();
            }

            // IsHoliday and Finished are true only for the exact value "T". Any other stored
            // value, including null, gives false.
            return new TimeRecord
            {
                AnQId = response.AnQId,
                DateStart = response.AdDateStart,
                DateEnd = response.AdDateEnd,
                Department = response.AcDept,
                Type = response.AcType2,
                IsHoliday = response.AcHolidays == "T",
                Finished = response.AcFinished == "T",
                Note = response.AcNote
            };
        }

        /// <summary>
        /// Only the first record found with the given AnQId is removed.
        /// </summary>
        public void Delete(int anQId)
        {
            // Removal is only staged on the context. It reaches the database when the caller saves
            // changes. An unknown ID is ignored.
            var record = DbEntitySet.Where(q => q.AnQId == anQId).FirstOrDefault();

            if (record is null)
            {
                return;
            }

            DbEntitySet.Remove(record);
        }

        /// <summary>
        /// When several open records in calendar 202 exist, only the first row returned by the
        /// script is used.
        /// </summary>
        public TimeRecordOpenRecordType GetOpenType(string worker)
        {
            // The six-month window comes from the local clock, so an open record that started
            // earlier is not found and no progress is reported.
            var startDate = DateTime.Now.AddMonths(-6);
            var record = GetTPATimeRecords(worker, null, null, startDate)
                .Where(s => s.AcCalendarID == DefaultCalendarID && !s.AdDateEnd.HasValue)
                .FirstOrDefault();

            // Only an open record in calendar 202 from the last six months counts as in progress.
            // Milliseconds is the time elapsed since its start.
            if (record != null
                && record.AdDateStart != null)
            {
                // For example, a record started at 08:00 and checked at 10:30 gives 9,000,000
                // milliseconds. The local clock is used here too.
                var endDate = DateTime.Now;
                var totalDays = endDate - record.AdDateStart.Value;

                return new TimeRecordOpenRecordType
                {
                    InProgress = true,
                    Milliseconds = (long)totalDays.TotalMilliseconds,
                    CalendarType = record.AcType2
                };
            }

            // With no running record, InProgress is false, Milliseconds is zero and CalendarType
            // is left unset.
            return new TimeRecordOpenRecordType
            {
                InProgress = false,
                Milliseconds = 0
            };
        }

        /// <summary>
        /// Creates records for every worker in model.Workers over the given range, choosing the
        /// absence or calendar-202 insert by IsAbsence. The caller's model ends up holding the last
        /// worker and the last dates written.
        /// </summary>
        public void AddNewRecords(TimeRecord model)
        {
            // Nothing is added unless both a start and an end are given. Entries whose end day
            // falls before their start day are also skipped.
            if (model.DateStart.HasValue && model.DateEnd.HasValue)
            {
                var startDate = model.DateStart.Value.Date;
                var endDate = model.DateEnd.Value.Date;
                var startTimeOfDay = model.DateStart.Value.TimeOfDay;
                var endTimeOfDay = model.DateEnd.Value.TimeOfDay;

                // The same model instance is reused for each worker. Worker and the dates are
                // overwritten in place on every pass, so the times of day are read once above.
                foreach (var worker in model.Workers)
                {
                    // A single-day entry is inserted with the model's own start and end,
                    // unchanged.
                    model.Worker = worker;

                    if (startDate == endDate)
                    {
                        if (model.IsAbsence)
                        {
                            AddAbsence(model);
                        }
                        else
                        {
                            Add(model);
                        }
                    }
                    else if (startDate != endDate && endDate > startDate)
                    {
                        // diffDays is the number of midnights crossed, so a Mon to Wed range gives
                        // 2 and the loop below runs three times.
                        var diffDays = (int)endDate.Subtract(startDate).TotalDays;
                        var startTime = startTimeOfDay;
                        var endTime = endTimeOfDay;
                        var endTimeSave = endTime;

                        // An entry that spans exactly one midnight, with a start time later than
                        // the end time, is an overnight shift. It is split into two records. For
                        // example, 22:00 on Mon to 06:00 on Tue gives Mon 22:00 to 23:59:59 and
                        // Tue 00:00 to 06:00.
                        if (diffDays == 1 && startTime > endTime)
                        {
                            // This loop always runs exactly twice, because diffDays is 1 here.
                            for (int i = 0; i <= diffDays; i++)
                            {
                                // On i = 0 the record runs from the original start time to
                                // 23:59:59. On i = 1 it runs from 00:00 to the saved end time.
                                startTime = i == 1 ? new TimeSpan(0, 0, 0) : startTime;
                                // endTimeSave holds the original end time, because endTime is
                                // overwritten with 23:59:59 on the first iteration.
                                endTime = i == 0 ? new TimeSpan(23, 59, 59) : endTimeSave;

                                AddNewRecord(model, startTime, endTime, startDate, endDate, i);
                            }
                        }
                        else
                        {
                            // In every other multi-day case, each day from startDate to endDate
                            // gets its own record with the same start and end time of day. For
                            // example, Mon 08:00 to Wed 16:00 gives three records, each from 08:00
                            // to 16:00.
                            for (int i = 0; i <= diffDays; i++)
                            {
                                // Each pass adds i days to startDate, so the records fall on
                                // consecutive days starting with startDate.
                                AddNewRecord(model, startTime, endTime, startDate, endDate, i);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the record by AnQId, converts it to a TimeRecord and inserts it again through Add.
        /// The copy therefore goes to calendar 202 with the source record's current values.
        /// </summary>
        public void Copy(int anQId)
        {
            var record = GetTPATimeRecords(null, anQId, null).Where(q => q.AnQId == anQId).FirstOrDefault().ToResponseModels();

            if (record != null)
            {
                // AnQId is reset to 0 so that Add stores the copy as a new record.
                record.AnQId = 0;

                Add(record);
            }
        }

        /// <summary>
        /// Finds records of the listed workers and the given type whose start is at or after
        /// DateStart and whose end is before DateEnd, both compared at minute precision, and
        /// deletes them. Open records have no end date, so they never match.
        /// </summary>
        public bool DeleteRecords(TimeRecord model)
        {
            // Each bound drops its seconds and smaller units by subtracting the ticks past the
            // last whole minute. For example, DateStart 08:15:42 becomes 08:15:00, and DateEnd
            // 16:30:20 becomes 16:30:00 plus one minute, so records ending up to 16:30:59.999
            // still match.
            var recordIds = GetTPATimeRecords(null, null, model)
                .Where(q => model.Workers.Contains(q.AcWorker) &&
                    q.AdDateStart.Value >= model.DateStart.Value.AddTicks(-(model.DateStart.Value.Ticks % TimeSpan.TicksPerMinute)) &&
                    (q.AdDateEnd.HasValue && q.AdDateEnd.Value < model.DateEnd.Value.AddTicks(-(model.DateEnd.Value.Ticks % TimeSpan.TicksPerMinute)).AddMinutes(1) && q.AcType2 == model.Type))
                .Select(q => q.AnQId)
                .ToList();

            // Returns false when no record matches, so nothing is deleted.
            if (recordIds == null || recordIds.Count() == 0)
            {
                return false;
            }

            // Absences are deleted through a script by worker list, date range and type. Other
            // records are removed by the matched IDs and are staged on the context until it is
            // saved.
            if (model.IsAbsence)
            {
                var scriptResources = SqlResourceHelper.GetResourceContent("TimeAttendance.DeleteAbsence");

                // The script deletes by worker list, the unrounded dates and calendar 201, not by
                // the IDs found above. The ID lookup only decides whether a delete happens at all.
                SpCall
                    .WithContext(Context)
                    .WithSql(scriptResources)
                    .WithParameter("Workers", model.Workers.ToSqlString(';'))
                    .WithParameter("DateStart", model.DateStart)
                    .WithParameter("DateEnd", model.DateEnd)
                    .WithParameter("CalType", "201")
                    .WithParameter("AbsenceType", model.Type)
                    .ExecuteCommand();
            }
            else
            {
                // The matched IDs are loaded again as tracked entities so that RemoveRange can
                // stage them.
                var records = DbEntitySet.Where(q => recordIds.Contains(q.AnQId)).ToList();

                if (records == null || records.Count() == 0)
                {
                    return false;
                }

                DbEntitySet.RemoveRange(records);
            }

            // true means absences were deleted by the script, or other records were staged for
            // removal.
            return true;
        }

        /// <summary>
        /// Combines two script results. The yearly vacation row gives granted, used and remaining
        /// days, and GetUsedVacation gives used and free days. TotalLeaveDays is the sum of those
        /// last two, for example 5 used and 3 free give 8.
        /// </summary>
        public TimeRecordTotal GetTotals(TimeRecordFilterRequest request, string worker)
        {
            // The year comes from the local clock, so the lookup moves to the new year at local
            // midnight on 1 January.
            var year = DateTime.Now.Year;
            var vacation = GetPersonVacation(worker, year);
            var usedVacation = GetUsedVacation(worker);

            // When there is no vacation row for the current year, the previous year's row is used.
            // Missing values count as 0.
            if (vacation == null)
            {
                vacation = GetPersonVacation(worker, year - 1);
            }

            return new TimeRecordTotal
            {
                GrantedLeaveDays = vacation?.AllowedLeave ?? 0,
                UsedLeaveDays = vacation?.UsedLeave ?? 0,
                RemainingLeaveDays = vacation?.RemainingLeave ?? 0,
                AlreadyUsedLeaveDays = usedVacation.UsedDays,
                PlannedLeaveDays = usedVacation.FreeDays,
                TotalLeaveDays = usedVacation.UsedDays + usedVacation.FreeDays,
                WorkerCode = worker
            };
        }

        /// <summary>
        /// Returns the first row of the GetPersonCalendarTotal script for the worker and range, or
        /// null when it yields none.
        /// </summary>
        public PersonCalendarTotalResult GetPersonCalendarTotal(string workerCode, DateTime dateFrom, DateTime dateTo)
        {
            var scriptResources = SqlResourceHelper.GetResourceContent("TimeAttendance.GetPersonCalendarTotal");

            return SpCall
                .WithContext(Context)
                .WithSql(scriptResources)
                .WithParameter("cWorker", workerCode)
                .WithParameter("dDateFrom", dateFrom)
                .WithParameter("dDateTo", dateTo)
                .ExecuteScript<PersonCalendarTotalResult>()
                .AsEnumerable()
                .FirstOrDefault();
        }

        /// <summary>
        /// Lists every row of VHeCostDrivers, one entry per row, with no search and no limit, so a
        /// name that appears twice in the view is listed twice.
        /// </summary>
        public List<CostDriversFilterData> GetCostDrvFilterDropdownData()
        {
            return Context.VHeCostDrivers
                .Select(x => new CostDriversFilterData() { Name = x.acCostDrv })
                .ToList();
        }

        /// <summary>
        /// The query is returned unexecuted and runs when the caller enumerates it. An empty search
        /// term returns the first 100 of all cost drivers.
        /// </summary>
        public IQueryable<VHeCostDrvActive> GetCostDrivers(string searchTerm)
        {
            // The search is a case-insensitive prefix match and returns at most 100 cost drivers
            // in alphabetical order.
            return Context.VHeCostDrivers
            .Where(x => string.IsNullOrEmpty(searchTerm) || x.acCostDrv.ToLower().StartsWith(searchTerm.ToLower()))
            .OrderBy(o => o.acCostDrv)
            .Take(100);
        }


        /// <summary>
        /// Passes straight through to the fHR_CalendarOverlapCheck202 function mapped on the
        /// context. The returned query runs when it is enumerated.
        /// </summary>
        public IQueryable<FHrCalendarOverlapCheck202> GetCalendarOverlapCheck(int qId, string worker, DateTime? dateStart, DateTime? dateEnd)
        {
            return Context.fHR_CalendarOverlapCheck202(qId, worker, dateStart, dateEnd);
        }

        /// <summary>
        /// Returns a query on the tracked entity set, so the caller can change the results and save
        /// them through the context.
        /// </summary>
        public IQueryable<TPACalendar> GetByQId(int qId)
        {
            return DbEntitySet.Where(x => x.AnQId == qId);
        }

        #region Import Holidays

        /// <summary>
        /// The import runs in order: pick the marked items, fill #lHR_SetHolidays, work out the
        /// date range, then run pHR_CalendarRecord. It returns false when no item is marked or no
        /// range can be found, and true once the procedure has run.
        /// </summary>
        public bool ImportHolidaysFromCodebook(ImportHolidaysRequest request, int userId)
        {
            // Only items marked in the codebook are imported. With none marked, the method returns
            // false and the database is not touched.
            if (!TryGetMarkedHolidayItems(request, out var markedItems))
            {
                return false;
            }

            // The #lHR_SetHolidays temp table exists only on this connection. The connection
            // therefore stays open from filling the table until the calendar procedure has run,
            // and it is closed in finally.
            var connection = Context.Database.GetDbConnection();
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                // The temp table is filled before the date range is computed. pHR_CalendarRecord
                // reads its holidays from this table.
                EnsureAndFillSetHolidaysTempTable(connection, markedItems);

                if (!TryGetHolidayDateRange(request, markedItems, out var dateFrom, out var dateTo))
                {
                    return false;
                }

                var localization = GetHolidayLocalization(request, markedItems);
                // Only the localization is passed on to the import. Religion and canton are sent
                // empty by ExecuteCalendarRecord.
                ExecuteCalendarRecord(connection, request, userId, dateFrom.Value, dateTo.Value, localization);

                return true;
            }
            finally
            {
                // The connection is closed whenever it is open here, including when it was already
                // open before this method started.
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Returns an empty list both when nothing is marked and when no date range can be found.
        /// Otherwise the list holds one item per row of the conflicts table, with calendar names
        /// filled in.
        /// </summary>
        public List<HolidayConflictItem> GetHolidayConflicts(ImportHolidaysRequest request, int userId)
        {
            var result = new List<HolidayConflictItem>();
            if (!TryGetMarkedHolidayItems(request, out var markedItems))
            {
                return result;
            }

            // Same connection rule as the import: both temp tables and the conflict procedure must
            // run on this one open connection.
            var connection = Context.Database.GetDbConnection();
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                // The holiday table is filled before the range check, so it is filled even when
                // the method then returns an empty list.
                EnsureAndFillSetHolidaysTempTable(connection, markedItems);

                if (!TryGetHolidayDateRange(request, markedItems, out var dateFrom, out var dateTo))
                {
                    return result;
                }

                // The conflicts table must exist before pHR_GetCalendarConflictsDepts runs. That
                // procedure writes its results into it, and ReadCalendarConflicts then reads them
                // back.
                EnsureCalendarConflictsTempTable(connection);
                ExecuteGetCalendarConflictsDepts(connection, request, dateFrom.Value, dateTo.Value, markedItems);
                result = ReadCalendarConflicts(connection);
                // Names are added only after every conflict row has been read and the reader
                // disposed.
                EnrichWithCalendarNames(result);

                return result;
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// A null request or a null item list leaves markedItems null and returns false. A list
        /// with no marked items returns false with an empty list.
        /// </summary>
        private static bool TryGetMarkedHolidayItems(ImportHolidaysRequest request, out List<ImportHolidayData> markedItems)
        {
            markedItems = request?.CodebookItems?.Where(x => x.Marked).ToList();
            return markedItems != null && markedItems.Any();
        }

        /// <summary>
        /// StockProceduresHelper.GetScript reads the create statement for lHR_SetHolidays through
        /// ppa_temp_tables_create_text. After this method the table holds exactly the given items.
        /// </summary>
        private static void EnsureAndFillSetHolidaysTempTable(DbConnection conn, List<ImportHolidayData> markedItems)
        {
            // The create script comes from the database. If it returns nothing, the table is
            // expected to exist already, and the truncate then clears rows left from an earlier
            // call on the same connection.
            var createTableScript = StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHR_SetHolidays");
            if (!string.IsNullOrEmpty(createTableScript))
            {
                StockProceduresHelper.ExecuteSqlQueryScript(conn, createTableScript);
            }

            using (var truncateCmd = conn.CreateCommand())
            {
                truncateCmd.CommandText = "TRUNCATE TABLE #lHR_SetHolidays;";
                truncateCmd.CommandType = CommandType.Text;
                truncateCmd.ExecuteNonQuery();
            }

            // Rows are numbered 1, 2, 3 and so on, in the order of the marked items.
            int anID = 1;
            // One parameterized INSERT runs per item. A null text field is sent as DBNull.Value,
            // because a SqlParameter whose Value is null is not sent as SQL NULL.
            foreach (var item in markedItems)
            {
                using (var insertCmd = conn.CreateCommand())
                {
                    insertCmd.CommandText = "INSERT INTO #lHR_SetHolidays(anID, adDate, acHolidayLoc, acHoliday, acCanton, acReligion, abHolidayInsert) VALUES (@anID, @adDate, @acHolidayLoc, @acHoliday, @acCanton, @acReligion, @abHolidayInsert)";
                    insertCmd.CommandType = CommandType.Text;
                    insertCmd.Parameters.Add(new SqlParameter("@anID", anID));
                    // An empty or unparsable date is stored as NULL instead of failing the insert.
                    insertCmd.Parameters.Add(new SqlParameter("@adDate", ParseHolidayDate(item.Date)));
                    insertCmd.Parameters.Add(new SqlParameter("@acHolidayLoc", item.Localization ?? (object)DBNull.Value));
                    insertCmd.Parameters.Add(new SqlParameter("@acHoliday", item.Name ?? (object)DBNull.Value));
                    insertCmd.Parameters.Add(new SqlParameter("@acCanton", item.Canton ?? (object)DBNull.Value));
                    insertCmd.Parameters.Add(new SqlParameter("@acReligion", item.Religion ?? (object)DBNull.Value));
                    // abHolidayInsert is true for every imported row.
                    insertCmd.Parameters.Add(new SqlParameter("@abHolidayInsert", true));
                    insertCmd.ExecuteNonQuery();
                }
                anID++;
            }
        }

        /// <summary>
        /// DateTime.TryParse uses the current culture, so the same text can parse to different
        /// dates on differently configured servers. For example, "03.05.2024" reads as 3 May under
        /// a day-first culture.
        /// </summary>
        private static object ParseHolidayDate(string dateStr)
            => string.IsNullOrEmpty(dateStr) || !DateTime.TryParse(dateStr, out var d) ? (object)DBNull.Value : d;

        /// <summary>
        /// Marked dates are parsed with DateTime.Parse, which throws on non-empty text it cannot
        /// read, whereas ParseHolidayDate stores the same text as NULL. Request bounds keep any
        /// time of day they carry, while item dates are cut to midnight.
        /// </summary>
        private static bool TryGetHolidayDateRange(ImportHolidaysRequest request, List<ImportHolidayData> markedItems,
            out DateTime? dateFrom, out DateTime? dateTo)
        {
            dateFrom = null;
            dateTo = null;

            // The range defaults to the earliest and latest marked holiday dates. For example,
            // marked dates 01.05 and 25.12 give 01.05 to 25.12.
            var orderedDates = markedItems
                .Select(x => x.Date)
                .Where(d => !string.IsNullOrEmpty(d))
                .Select(d => DateTime.Parse(d).Date)
                .OrderBy(d => d)
                .ToList();

            if (orderedDates.Any())
            {
                dateFrom = orderedDates.First();
                dateTo = orderedDates.Last();
            }

            // A parsable DateFrom or DateTo on the request replaces the bound taken from the
            // marked items. Each bound is replaced on its own.
            if (!string.IsNullOrEmpty(request?.DateFrom) && DateTime.TryParse(request.DateFrom, out var reqFrom))
            {
                dateFrom = reqFrom;
            }

            if (!string.IsNullOrEmpty(request?.DateTo) && DateTime.TryParse(request.DateTo, out var reqTo))
            {
                dateTo = reqTo;
            }

            // The method fails when either bound is still missing, for example when no marked item
            // has a date and the request gives no range.
            return dateFrom.HasValue && dateTo.HasValue;
        }

        /// <summary>
        /// The request localization takes priority. Otherwise the first marked item's value is
        /// used, and an empty string when that is null.
        /// </summary>
        private static string GetHolidayLocalization(ImportHolidaysRequest request, List<ImportHolidayData> markedItems)
            => !string.IsNullOrEmpty(request?.Localization)
                ? request.Localization
                : markedItems.FirstOrDefault()?.Localization ?? string.Empty;

        /// <summary>
        /// Taken from the first marked item only. For example, "Xyz" becomes "X", and a null or
        /// empty religion becomes an empty string.
        /// </summary>
        private static string GetHolidayReligion(List<ImportHolidayData> markedItems)
        {
            var religion = markedItems.FirstOrDefault()?.Religion;
            // Only the first character of the religion is passed to the conflict check.
            return string.IsNullOrEmpty(religion) ? string.Empty
                : religion.Length >= 1 ? religion.Substring(0, 1)
                : religion;
        }

        /// <summary>
        /// The canton of the first marked item, or an empty string when it is null. Only the
        /// conflict check uses it.
        /// </summary>
        private static string GetHolidayCanton(List<ImportHolidayData> markedItems)
            => markedItems.FirstOrDefault()?.Canton ?? string.Empty;

        private void ExecuteCalendarRecord(DbConnection conn, ImportHolidaysRequest request, int userId,
            DateTime dateFrom, DateTime dateTo, string localization)
        {
            using (var calCmd = conn.CreateCommand())
            {
                calCmd.CommandText = "[dbo].[pHR_CalendarRecord]";
                calCmd.CommandType = CommandType.StoredProcedure;
                // Calendar "000" is used when the request names no calendar, and "DRP" when it
                // names no entry type.
                calCmd.Parameters.Add(new SqlParameter("@cKoledar", request.CalendarId ?? "000"));
                calCmd.Parameters.Add(new SqlParameter("@cSifra", string.Empty));
                calCmd.Parameters.Add(new SqlParameter("@cReligion", string.Empty));
                calCmd.Parameters.Add(new SqlParameter("@cVrsta", request.EntryTypeSetOf ?? DefaultEntryTypeSetOf));
                calCmd.Parameters.Add(new SqlParameter("@cStrN", string.Empty));
                calCmd.Parameters.Add(new SqlParameter("@dtOd", dateFrom));
                calCmd.Parameters.Add(new SqlParameter("@dtDo", dateTo));
                // The procedure expects "T"/"F" flags, not booleans.
                calCmd.Parameters.Add(new SqlParameter("@cZapisPodrejenih", request.WriteToSubordinates ? "T" : "F"));
                calCmd.Parameters.Add(new SqlParameter("@cPrepisObstojecih", request.OverwriteExisting ? "T" : "F"));
                calCmd.Parameters.Add(new SqlParameter("@nUserID", userId));
                // @cIzServisa is always "T" from this method.
                calCmd.Parameters.Add(new SqlParameter("@cIzServisa", "T"));
                calCmd.Parameters.Add(new SqlParameter("@p_bIsVaca", false));
                calCmd.Parameters.Add(new SqlParameter("@p_cWorkerWacaType", string.Empty));
                calCmd.Parameters.Add(new SqlParameter("@p_cLocalization", localization));
                calCmd.Parameters.Add(new SqlParameter("@p_cCanton", string.Empty));
                // No timeout is set here, so the command's default applies, unlike the 500 seconds
                // used in GetItems.
                calCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates #lHR_CalendarConflicts from the database script when one is returned. Unlike the
        /// holidays table, it is not truncated here.
        /// </summary>
        private void EnsureCalendarConflictsTempTable(DbConnection conn)
        {
            var script = StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHR_CalendarConflicts");
            if (!string.IsNullOrEmpty(script))
            {
                StockProceduresHelper.ExecuteSqlQueryScript(conn, script);
            }
        }

        /// <summary>
        /// Calendar 000 is used when the request names none, the same as in the import. Religion
        /// and canton come from the first marked item, and localization comes from the request
        /// first. The dates are cut to midnight, absences are not skipped, and the holiday flag is
        /// always "T".
        /// </summary>
        private void ExecuteGetCalendarConflictsDepts(DbConnection conn, ImportHolidaysRequest request,
            DateTime dateFrom, DateTime dateTo, List<ImportHolidayData> markedItems)
        {
            var calendarId = request.CalendarId ?? "000";
            var localization = GetHolidayLocalization(request, markedItems);
            var religion = GetHolidayReligion(markedItems);
            var canton = GetHolidayCanton(markedItems);

            SpCall
                .WithContext(Context)
                .WithSpName("pHR_GetCalendarConflictsDepts")
                .WithParameter("@p_cCalendarID", calendarId)
                .WithParameter("@p_dDateFrom", dateFrom.Date)
                .WithParameter("@p_dDateTo", dateTo.Date)
                .WithParameter("@p_bSkipAbsences", false)
                .WithParameter("@p_cReligion", string.IsNullOrEmpty(religion) ? string.Empty : religion)
                .WithParameter("@p_cHoliday", "T")
                .WithParameter("@p_cLocalization", string.IsNullOrEmpty(localization) ? string.Empty : localization)
                .WithParameter("@p_cCanton", string.IsNullOrEmpty(canton) ? string.Empty : canton)
                .ExecuteCommand();
        }

        /// <summary>
        /// Looks up all distinct calendar IDs in one query instead of one query per conflict. With
        /// no IDs, the database is not queried at all.
        /// </summary>
        private void EnrichWithCalendarNames(List<HolidayConflictItem> conflicts)
        {
            var calendarIds = conflicts.Where(c => !string.IsNullOrEmpty(c.AcCalendarId)).Select(c => c.AcCalendarId).Distinct().ToList();
            if (!calendarIds.Any())
            {
                return;
            }

            // Calendars with a null name fall back to showing their ID. Conflicts whose calendar
            // is not found keep AcCalendarName unchanged.
            var calendarNamesDict = Context.Set<TPaSetCalendar>()
                .Where(s => calendarIds.Contains(s.AcCalendarId))
                .ToDictionary(s => s.AcCalendarId, s => s.AcName ?? s.AcCalendarId);

            foreach (var conflict in conflicts)
            {
                if (!string.IsNullOrEmpty(conflict.AcCalendarId)
                    && calendarNamesDict.TryGetValue(conflict.AcCalendarId, out var calName))
                {
                    conflict.AcCalendarName = calName;
                }
            }
        }

        /// <summary>
        /// Runs the GetCalendarConflictsTempTable script on the connection that holds
        /// #lHR_CalendarConflicts and maps every row. The reader and the command are disposed
        /// before the list is returned.
        /// </summary>
        private List<HolidayConflictItem> ReadCalendarConflicts(DbConnection conn)
        {
            var result = new List<HolidayConflictItem>();
            var sql = SqlResourceHelper.GetResourceContent("TimeAttendance.GetCalendarConflictsTempTable");
            using (var selectCmd = conn.CreateCommand())
            {
                selectCmd.CommandText = sql;
                selectCmd.CommandType = CommandType.Text;
                using (var reader = selectCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(MapReaderToHolidayConflictItem(reader));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Every named column must be in the result set, because GetOrdinal throws when a name is
        /// missing.
        /// </summary>
        private static HolidayConflictItem MapReaderToHolidayConflictItem(IDataReader reader) => new()
        {
            AcCalendarId = GetString(reader, "acCalendarID"),
            AnQId = GetNullableInt32(reader, "anQId"),
            AdDate = GetNullableDateTime(reader, "adDate"),
            AdDateStart = GetNullableDateTime(reader, "adDateStart"),
            AdDateEnd = GetNullableDateTime(reader, "adDateEnd"),
            AcType2 = GetString(reader, "acType2"),
            AcName = GetString(reader, "acName"),
            AcAbsenceType = GetString(reader, "acAbsenceType")
        };

        /// <summary>
        /// DBNull becomes null. GetString expects a character column and throws on other column
        /// types instead of converting them.
        /// </summary>
        private static string GetString(IDataReader reader, string columnName)
        {
            var ordinal = reader.GetOrdinal(columnName);
            return reader.IsDBNull(ordinal) ? null : reader.GetString(ordinal);
        }

        /// <summary>
        /// Same null handling for integers. The column must hold a 32-bit integer.
        /// </summary>
        private static int? GetNullableInt32(IDataReader reader, string columnName)
        {
            var ordinal = reader.GetOrdinal(columnName);
            return reader.IsDBNull(ordinal) ? null : reader.GetInt32(ordinal);
        }

        /// <summary>
        /// Same null handling for date and time columns.
        /// </summary>
        private static DateTime? GetNullableDateTime(IDataReader reader, string columnName)
        {
            var ordinal = reader.GetOrdinal(columnName);
            return reader.IsDBNull(ordinal) ? null : reader.GetDateTime(ordinal);
        }

        #endregion

        #region Calendar Entry Type K Lookup

        /// <summary>
        /// Runs the lookup script with no parameters and materializes all of its rows.
        /// </summary>
        public IEnumerable<CalendarEntryTypeKLookupQuery> GetCalendarEntryTypeKLookup()
        {
            var scriptResources = SqlResourceHelper.GetResourceContent("TimeAttendance.GetCalendarEntryTypeKLookup");

            return SpCall
                .WithContext(Context)
                .WithSql(scriptResources)
                .ExecuteScript<CalendarEntryTypeKLookupQuery>()
                .ToList();
        }

        #endregion

        #region Holidays list

        /// <summary>
        /// Null text filters are sent as empty strings and a missing year as DBNull, so the script
        /// receives SQL NULL for the year instead of 0.
        /// </summary>
        public IEnumerable<HolidayQuery> GetHolidays(HolidaysFilterRequest request)
        {
            // A null request gives an empty list instead of calling the database.
            if (request == null)
                return new List<HolidayQuery>();

            var scriptResources = SqlResourceHelper.GetResourceContent("TimeAttendance.GetHolidays");

            // Rows are read into memory first, and then holidays with a blank or whitespace
            // Legislation are dropped. The legislation test is therefore done here, not by the
            // script.
            return SpCall
                .WithContext(Context)
                .WithSql(scriptResources)
                .WithParameter("Search", request.Search ?? string.Empty)
                .WithParameter("Year", request.Year.HasValue ? request.Year.Value : (object)DBNull.Value)
                .WithParameter("Country", request.Country ?? string.Empty)
                .WithParameter("Legislation", request.Legislation ?? string.Empty)
                .WithParameter("Religion", request.Religion ?? string.Empty)
                .ExecuteScript<HolidayQuery>()
                .ToList()
                .Where(h => !string.IsNullOrWhiteSpace(h.Legislation))
                .ToList();
        }

        #endregion

        public IQueryable<TPACalendar> GetByQIds(List<int> qIds)
        {
            // An empty ID list gives no rows.
            return DbEntitySet.Where(x => qIds.Contains(x.AnQId));
        }

        /// <summary>
        /// Returns the first vacation row for the worker and year, or null when the script yields
        /// none. GetTotals relies on that null to fall back to the previous year.
        /// </summary>
        private VacationQuery GetPersonVacation(string worker, int year)
        {
            var scriptResources = SqlResourceHelper.GetResourceContent("TimeAttendance.GetVacation");

            return SpCall
                 .WithContext(Context)
                 .WithSql(scriptResources)
                 .WithParameter("year", year)
                 .WithParameter("worker", worker)
                 .ExecuteScript<VacationQuery>()
                 .FirstOrDefault();
        }

        /// <summary>
        /// Returns the first row of used and free vacation days for the worker, or null when there
        /// is none.
        /// </summary>
        private VacationDays GetUsedVacation(string worker)
        {
            var scriptResources = SqlResourceHelper.GetResourceContent("TimeAttendance.GetUsedVacation");

            return SpCall
                 .WithContext(Context)
                 .WithSql(scriptResources)
                 .WithParameter("worker", worker)
                 .ExecuteScript<VacationDays>()
                 .FirstOrDefault();
        }

        /// <summary>
        /// Writes the computed dates into the shared model before each insert, so after the loop
        /// the model holds the dates of the last day added.
        /// </summary>
        private void AddNewRecord(TimeRecord model, TimeSpan startTime, TimeSpan endTime, DateTime startDate, DateTime endDate, int numOfDays)
        {
            // numOfDays is added after the time of day is set, so record i falls on startDate plus
            // i days. The endDate argument is not used in this calculation.
            model.DateStart = new DateTime(startDate.Year, startDate.Month, startDate.Day, startTime.Hours, startTime.Minutes, startTime.Seconds).AddDays(numOfDays);
            model.DateEnd = new DateTime(startDate.Year, startDate.Month, startDate.Day, endTime.Hours, endTime.Minutes, endTime.Seconds).AddDays(numOfDays);

            if (model.IsAbsence)
            {
                AddAbsence(model);
            }
            else
            {
                Add(model);
            }
        }

        /// <summary>
        /// Maps one row of the first result set by column name. ID is read with GetGuid, which
        /// throws on DBNull, so every row needs an ID. AnRowInDay is read as a 64-bit integer.
        /// </summary>
        private static TimeRecordQuery MapDataReaderToTimeRecord(IDataReader reader)
        {
            return new TimeRecordQuery
            {
                ID = reader.GetGuid(reader.GetOrdinal("ID")),
                AnQId = reader.GetNullableInt32(reader.GetOrdinal("anQId")),
                AcWorker = reader.GetNullableString(reader.GetOrdinal("acWorker")),
                AcFirstName = reader.GetNullableString(reader.GetOrdinal("acFirstName")),
                AcLastName = reader.GetNullableString(reader.GetOrdinal("acLastName")),
                AcWorkerDept = reader.GetNullableString(reader.GetOrdinal("acWorkerDept")),
                AcJob = reader.GetNullableString(reader.GetOrdinal("acJob")),
                AcCalendarId = reader.GetNullableString(reader.GetOrdinal("ACCALENDARID")),
                AcCalendarDept = reader.GetNullableString(reader.GetOrdinal("acCalendarDept")),
                AcCostDrv = reader.GetNullableString(reader.GetOrdinal("ACCOSTDRV")),
                AcTypeCode = reader.GetNullableString(reader.GetOrdinal("acTypeCode")),
                AcTypeName = reader.GetNullableString(reader.GetOrdinal("acTypeName")),
                AdDateStart = reader.GetNullableDateTime(reader.GetOrdinal("ADDATESTART")),
                AdDateEnd = reader.GetNullableDateTime(reader.GetOrdinal("ADDATEEND")),
                AcNote = reader.GetNullableString(reader.GetOrdinal("acNote")),
                anColorBack = reader.GetNullableInt32(reader.GetOrdinal("anColorBack")),
                acIconName = reader.GetNullableString(reader.GetOrdinal("acIcONName")),
                AnActualTimeMin = reader.GetNullableInt32(reader.GetOrdinal("AnActualTimeMin")),
                AnPlannedForDayTimeMin = reader.GetNullableInt32(reader.GetOrdinal("AnPlannedForDayTimeMin")),
                AnConsideredTimeMin = reader.GetNullableInt32(reader.GetOrdinal("AnCONsideredTimeMin")),
                AnSaldo = reader.GetNullableInt32(reader.GetOrdinal("AnSaldo")),
                AcCurrentStatusCode = reader.GetNullableString(reader.GetOrdinal("AcCurrentStatusCode")),
                AcCurrentStatusName = reader.GetNullableString(reader.GetOrdinal("AcCurrentStatusName")),
                AcET = reader.GetNullableString(reader.GetOrdinal("acET")),
                AdDateStartPlan = reader.GetNullableDateTime(reader.GetOrdinal("adDateStartPlan")),
                AdDateEndPlan = reader.GetNullableDateTime(reader.GetOrdinal("adDateEndPlan")),
                AnRowInDay = reader.GetNullableInt64(reader.GetOrdinal("anRowInDay")),
                AcLocation = reader.GetNullableString(reader.GetOrdinal("acLocation"))
            };
        }

        /// <summary>
        /// Maps the planned result set, which has fewer columns. ID, AnQId, AcTypeCode and the time
        /// totals other than AnPlannedForDayTimeMin stay at their defaults. The row's acDept goes
        /// into AcWorkerDept, so the department filters compare against it.
        /// </summary>
        private static TimeRecordQuery MapDataReaderToPlannedTimeRecord(IDataReader reader)
        {
            return new TimeRecordQuery
            {
                AcWorker = reader.GetNullableString(reader.GetOrdinal("acWorker")),
                AcCalendarId = reader.GetNullableString(reader.GetOrdinal("acCalendarId")),
                AcWorkerDept = reader.GetNullableString(reader.GetOrdinal("acDept")),
                AcCostDrv = reader.GetNullableString(reader.GetOrdinal("acCostDrv")),
                AcTypeName = reader.GetNullableString(reader.GetOrdinal("acTypeName")),
                AdDateStart = reader.GetNullableDateTime(reader.GetOrdinal("ADDATESTART")),
                AdDateEnd = reader.GetNullableDateTime(reader.GetOrdinal("ADDATEEND")),
                AcNote = reader.GetNullableString(reader.GetOrdinal("acnote")),
                anColorBack = reader.GetNullableInt32(reader.GetOrdinal("ANCOLORBACK")),
                acIconName = reader.GetNullableString(reader.GetOrdinal("acIcONName")),
                AnPlannedForDayTimeMin = reader.GetNullableInt32(reader.GetOrdinal("AnPlannedForDayTimeMin"))
            };
        }

        private static TimeAttendanceQuery MapDataReaderToTimeAttendance(IDataReader reader)
        {
            return new TimeAttendanceQuery
            {
                ID = reader.GetGuid(reader.GetOrdinal("ID")),
                AcWorker = reader.GetNullableString(reader.GetOrdinal("acWorker")),
                AcFirstName = reader.GetNullableString(reader.GetOrdinal("acFirstName")),
                AcLastName = reader.GetNullableString(reader.GetOrdinal("acLastName")),
                AcWorkerDept = reader.GetNullableString(reader.GetOrdinal("acWorkerDept")),
                AcCalendarId = reader.GetNullableString(reader.GetOrdinal("acCalendarID")),
                AcType2 = reader.GetNullableString(reader.GetOrdinal("acType2")),
                AcTypeName = reader.GetNullableString(reader.GetOrdinal("acTypeName")),
                AnPlannedForDayTimeMin = reader.GetNullableInt32(reader.GetOrdinal("AnPlannedForDayTimeMin")),
                AnActualTimeMin = reader.GetNullableInt32(reader.GetOrdinal("AnActualTimeMin")),
                AnConsideredTimeMin = reader.GetNullableInt32(reader.GetOrdinal("AnConsideredTimeMin")),
                AnAbsence = reader.GetNullableInt32(reader.GetOrdinal("AnAbsence")),
                AnColorBack = reader.GetNullableInt32(reader.GetOrdinal("anColorBack")),
                AcIconName = reader.GetNullableString(reader.GetOrdinal("acIconName")),
                AcET = reader.GetNullableString(reader.GetOrdinal("acET"))
            };
        }

        /// <summary>
        /// Shared filter for actual and planned records. A record passes when the keyword matches
        /// any listed field and every non-empty list filter matches, while empty or null lists
        /// filter nothing. Departments match on either the calendar department or the worker
        /// department.
        /// </summary>
        private static IEnumerable<TimeRecordQuery> FilterAndSortRecords(IEnumerable<TimeRecordQuery> records, TimeRecordFilterRequest request)
        {
            // Keywords are lowercased once and compared with lowercased fields. Dates match on
            // their formatted prefix, while times and minute totals match anywhere in the string.
            var keyWords = request.Keywords?.ToLower();
            // DefaultDateFormat applies when the request gives no format. For example, with
            // "dd.MM.yyyy" the keyword "10.03" matches records starting or ending on 10 March of
            // any year.
            var dateFormat = request.DateFormat ?? DefaultDateFormat;

            // Records with no start date sort after all dated ones, because null compares lower
            // than any date and the order is descending.
            return records
                .Where(q => (string.IsNullOrEmpty(request.Keywords)
                    || ((q.AcCalendarDept != null
                    && q.AcCalendarDept.ToLower().Contains(keyWords))
                    || (q.AcWorkerDept != null
                    && q.AcWorkerDept.ToLower().Contains(keyWords))
                    || (q.AcTypeName != null
                    && q.AcTypeName.ToLower().Contains(keyWords))
                    || (q.AcCostDrv != null
                    && q.AcCostDrv.ToLower().Contains(keyWords))
                    || (q.AdDateStart.HasValue
                    && q.AdDateStart.Value.Date.ToString(dateFormat).StartsWith(keyWords))
                    || (q.AdDateStart.HasValue
                    && q.AdDateStart.Value.ToString(TimeFormat24Hrs).Contains(keyWords))
                    || (q.AdDateEnd.HasValue
                    && q.AdDateEnd.Value.Date.ToString(dateFormat).StartsWith(keyWords))
                    || (q.AdDateEnd.HasValue
                    && q.AdDateEnd.Value.ToString(TimeFormat24Hrs).Contains(keyWords))
                    || MinutesToTimeFormat(q.AnConsideredTimeMin).Contains(keyWords)
                    || MinutesToTimeFormat(q.AnActualTimeMin).Contains(keyWords)))
                    && (request.Departments == null || request.Departments.Count == 0
                    || (q.AcCalendarDept != null && request.Departments.Contains(q.AcCalendarDept))
                    || (q.AcWorkerDept != null && request.Departments.Contains(q.AcWorkerDept)))
                    && (request.CostDrivers == null || request.CostDrivers.Count == 0
                    || (q.AcCostDrv != null && request.CostDrivers.Contains(q.AcCostDrv)))
                    && (request.WorkObligations == null || request.WorkObligations.Count == 0
                    || request.WorkObligations.Contains(q.AcTypeCode)))
                .OrderByDescending(s => s.AdDateStart);
        }

        /// <summary>
        /// Converts minutes to a signed HH:mm string so it can be matched against search keywords.
        /// For example, 135 gives "02:15" and -75 gives "-01:15".
        /// </summary>
        private static string MinutesToTimeFormat(int minutes) =>
            $"{(minutes < 0 ? "-" : string.Empty)}{Math.Abs(minutes / 60):D2}:{Math.Abs(minutes % 60):D2}";
    }
}
