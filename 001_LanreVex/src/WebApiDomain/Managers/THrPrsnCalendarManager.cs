/*
 * Reads and writes a worker's time records in the calendar entity set. GetTimeRecords,
 * GetTimeAttendance and GetSalaryImportReports all start from GetItems, which runs the
 * "TimeAttendance.GetTimeRecords" SQL resource with the user, worker, selected workers, statuses
 * and a date window. Each then filters, orders or groups the result. The write methods only stage
 * Add, Update and Remove calls on DbEntitySet and never call SaveChanges, so the caller decides
 * when changes are persisted. Every new row takes its ANID from GetMaxAnId plus an offset, so rows
 * added in the same call are numbered by the caller's own arithmetic.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnCalendarManager : BaseManager<THrPrsnCalendar>, ITHrPrsnCalendarManager
    {
        /// <summary>
        /// Calendar id given to new time records and used to find open records and salary report
        /// rows; AddNewRecords writes "201" instead when the model is an absence.
        /// </summary>
        private const string DefaultCalendarID = "202";

        public THrPrsnCalendarManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns records for the selected workers, narrowed by keyword, department, cost driver
        /// and work obligation, newest start first; a null or empty filter list disables that
        /// filter.
        /// </summary>
        public IQueryable<TimeRecordQuery> GetTimeRecords(TimeRecordFilterRequest request, string worker, int userId)
        {
            // This runs before GetItems so the script receives the calling worker as the only
            // selected worker; it also changes the caller's request object.
            if (request.Workers == null || request.Workers.Count() == 0)
            {
                request.Workers = new List<string> { worker };
            }
            // A keyword matches either the start of the calendar department or any part of the
            // type name; the department filter here checks the calendar department, not the
            // worker's department.
            var query = GetItems(request, worker, userId)
                .Where(q => (string.IsNullOrEmpty(request.Keywords) || q.AcCalendarDept.StartsWith(request.Keywords) || q.AcTypeName.Contains(request.Keywords)) &&
                (request.Departments == null || request.Departments.Count() == 0 || request.Departments.Contains(q.AcCalendarDept)) &&
                (request.CostDrivers == null || request.CostDrivers.Count() == 0 || request.CostDrivers.Contains(q.AcCostDrv)) &&
                (request.WorkObligations == null || request.WorkObligations.Count() == 0 || request.WorkObligations.Contains(q.AcTypeCode)));

            return query.OrderByDescending(s => s.AdDateStart);
        }

        /// <summary>
        /// Unlike GetTimeRecords, this does not default the worker list. It filters on the worker's
        /// department and on the current status code, then sorts by worker and newest start within
        /// each worker.
        /// </summary>
        public IQueryable<TimeRecordQuery> GetTimeAttendance(TimeRecordFilterRequest request, string worker, int userId)
        {
            return GetItems(request, worker, userId)
                .Where(q => ((request.Departments == null || request.Departments.Count() == 0 || request.Departments.Contains(q.AcWorkerDept)) &&
                (request.WorkObligations == null || request.WorkObligations.Count() == 0 || request.WorkObligations.Contains(q.AcCurrentStatusCode))))
                .OrderBy(s => s.AcWorker).ThenByDescending(s => s.AdDateStart);
        }

        /// <summary>
        /// Builds one report row per combination of ET code, worker, worker department and cost
        /// driver. It uses only default-calendar rows that have an ET code, and filters work
        /// obligations against that ET code.
        /// </summary>
        public IEnumerable<SalaryImportReport> GetSalaryImportReports(TimeRecordFilterRequest request, string worker, int userId)
        {
            // Inside each group every row already has the key's worker, so the AcWorker conditions
            // below keep the whole group. GetWorkingHoursAndDays is evaluated twice per group,
            // once for hours (Key) and once for days (Value). When the worker department is empty,
            // the calendar department of the group's first row is used.
            return GetItems(request, worker, userId)
                .Where(s => s.AcCalendarId == DefaultCalendarID && s.AcET != null)
                .Where(q => ((request.Departments == null || request.Departments.Count() == 0 || request.Departments.Contains(q.AcWorkerDept)) &&
                (request.WorkObligations == null || request.WorkObligations.Count() == 0 || request.WorkObligations.Contains(q.AcET))))
                .GroupBy(s => new { s.AcET, s.AcWorker, s.AcWorkerDept, s.AcCostDrv })
                .Select(x => new SalaryImportReport
                {
                    AcWorker = x.Key.AcWorker,
                    acET = x.Key.AcET,
                    acCostDrv = x.Key.AcCostDrv,
                    AcJob = x.FirstOrDefault(s => s.AcWorker == x.Key.AcWorker).AcJob,
                    AcDept = string.IsNullOrEmpty(x.Key.AcWorkerDept) ? x.FirstOrDefault(s => s.AcWorker == x.Key.AcWorker).AcCalendarDept : x.Key.AcWorkerDept,
                    Hours = GetWorkingHoursAndDays(x.Where(s => s.AcWorker == x.Key.AcWorker).ToList()).Key,
                    Days = GetWorkingHoursAndDays(x.Where(s => s.AcWorker == x.Key.AcWorker).ToList()).Value
                })
                .OrderBy(s => s.AcWorker);
        }

        /// <summary>
        /// Shared source for the three read methods; the list parameters are joined with ';' into
        /// single strings.
        /// </summary>
        private IQueryable<TimeRecordQuery> GetItems(TimeRecordFilterRequest request, string Worker, int userId)
        {
            var script = SqlResourceHelper.GetResourceContent("TimeAttendance.GetTimeRecords");
            // DateEnd is sent as midnight after the requested end date so that the whole end day
            // is covered, e.g. an end of the 5th at 14:00 is passed as the 6th at 00:00.
            return SpCall.WithContext(Context).WithSql(script)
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
        /// Inserts or updates a row depending on whether anQId matches an existing one, and returns
        /// the response model built from the staged entity.
        /// </summary>
        public TimeRecord Save(TimeRecord model, string worker, int userId)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.anQId == model.AnQId);
            if (entity == null)
            {
                // A new row gets no end date, so it stays open until FinishOpenRecord closes it.
                // Its insert and change timestamps equal its start, and the start is DateTime.Now
                // when the model has none.
                int anId = GetMaxAnId();
                var start = model.DateStart ?? DateTime.Now;
                entity = new THrPrsnCalendar
                {
                    ANID = anId + 1,
                    ACCALENDARID = DefaultCalendarID,
                    ACCODE = worker,
                    ADDATESTART = start,
                    ACTYPE2 = model.Type,
                    ACDEPT = model.Department,
                    ACFINISHED = "F",
                    ACSTATUS = "F",
                    acHolidays = "F",
                    acWorkHourCode = string.Empty,
                    acNote = model.Note,
                    ADTIMEINS = start,
                    ADTIMECHG = start,
                    ANUSERINS = userId,
                    ANUSERCHG = userId,
                    ACCOSTDRV = model.CostDrv ?? string.Empty,
                };

                DbEntitySet.Add(entity);
            }
            else
            {
                // On update the stored calendar day is kept and only its time of day is replaced.
                // This needs a stored start, because Value throws InvalidOperationException on
                // null.
                var start = entity.ADDATESTART.Value;
                entity.ADDATESTART = new DateTime(start.Year, start.Month, start.Day, model.TimeStart.Hours, model.TimeStart.Minutes, model.TimeStart.Seconds);
                // The end is set on the same day only when TimeEnd is later than TimeStart,
                // otherwise the stored end is left as is. Example: stored start on the 5th,
                // TimeStart 09:30 and TimeEnd 17:00 give 09:30 to 17:00 on the 5th; TimeEnd 08:00
                // leaves the end unchanged.
                if (model.TimeEnd > model.TimeStart)
                    entity.ADDATEEND = new DateTime(start.Year, start.Month, start.Day, model.TimeEnd.Hours, model.TimeEnd.Minutes, model.TimeEnd.Seconds);
                entity.ACTYPE2 = model.Type;
                entity.ACDEPT = model.Department;
                entity.acNote = model.Note;
                entity.ADTIMECHG = DateTime.Now;
                entity.ANUSERCHG = userId;
                entity.ACCOSTDRV = model.CostDrv ?? string.Empty;

                DbEntitySet.Update(entity);
            }

            return entity.ToResponseModels();
        }

        /// <summary>
        /// Closes the worker's open default-calendar record at dateTimeEnd and splits it into one
        /// row per calendar day when the end falls on a later day. Nothing happens when no open
        /// record exists.
        /// </summary>
        public void FinishOpenRecord(string worker, int userId, DateTime dateTimeEnd)
        {
            var entity = GetOpenRecord(worker);
            // Ids of new rows are anId + i with i starting at 1, so the first split row gets the
            // current maximum plus two.
            var anId = GetMaxAnId() + 1;
            if (entity != null)
            {
                var day = entity.ADDATESTART.Value.Date;
                var dateEnd = dateTimeEnd.Date;

                if (day != dateEnd)
                {
                    // Example: a record opened on the 3rd at 20:00 and finished on the 5th at
                    // 06:00 gives listCount 2. The original ends on the 3rd at 23:59:59, a new row
                    // covers the 4th from 00:00 to 23:59:59, and another covers the 5th from 00:00
                    // to 06:00. If dateTimeEnd is on an earlier day, listCount is negative, the
                    // loop does not run and the record stays open.
                    int listCount = (int)dateEnd.Subtract(day).TotalDays;

                    for (int i = 0; i <= listCount; i++)
                    {
                        if (i == 0)
                        {
                            // end date 
                            entity.ADDATEEND = new DateTime(day.Year, day.Month, day.Day, 23, 59, 59);
                            entity.ADTIMECHG = DateTime.Now;
                            entity.ANUSERCHG = userId;
                            DbEntitySet.Update(entity);
                        }
                        else if (i == listCount)
                        {
                            var dayTempStart = new DateTime(day.Year, day.Month, day.Day, 0, 0, 0).AddDays(i);

                            // entity is reassigned to the new row, and the next iteration copies
                            // worker, type, department, note and cost driver from it; these values
                            // are the same as the original's.
                            entity = SetDefaultEntity(entity, anId + i, dayTempStart, dateTimeEnd, userId);
                            DbEntitySet.Add(entity);
                        }
                        else
                        {
                            var dayTempStart = new DateTime(day.Year, day.Month, day.Day, 0, 0, 0).AddDays(i);
                            var dayTempEnd = new DateTime(day.Year, day.Month, day.Day, 23, 59, 59).AddDays(i);
                            entity = SetDefaultEntity(entity, anId + i, dayTempStart, dayTempEnd, userId);
                            DbEntitySet.Add(entity);
                        }
                    }
                }
                else
                {
                    entity.ADDATEEND = dateTimeEnd;
                    entity.ADTIMECHG = DateTime.Now;
                    entity.ANUSERCHG = userId;
                    DbEntitySet.Update(entity);
                }
            }
        }

        /// <summary>
        /// Builds a new closed row with the given id and times and copies worker, type, department,
        /// note and cost driver from entity; the passed entity is not modified.
        /// </summary>
        private THrPrsnCalendar SetDefaultEntity(THrPrsnCalendar entity, int anId, DateTime start, DateTime end, int userId)
        {
            var newEntity = new THrPrsnCalendar
            {
                ANID = anId,
                ADDATESTART = start,
                ADDATEEND = end,
                ADTIMEINS = DateTime.Now,
                ADTIMECHG = DateTime.Now,
                ANUSERINS = userId,
                ANUSERCHG = userId,
                ACCALENDARID = DefaultCalendarID,
                ACCODE = entity.ACCODE,
                ACTYPE2 = entity.ACTYPE2,
                ACDEPT = entity.ACDEPT,
                ACFINISHED = "F",
                ACSTATUS = "F",
                acHolidays = "F",
                acWorkHourCode = string.Empty,
                acNote = entity.acNote,
                ACCOSTDRV = entity.ACCOSTDRV,
            };

            return newEntity;
        }

        /// <summary>
        /// Reports whether the worker has an open default-calendar record of the given type and how
        /// long it has been running.
        /// </summary>
        public TimeRecordOpenRecordType GetOpenType(string type, string worker)
        {
            var entity = DbEntitySet.Where(s => s.ACCODE == worker && s.ACTYPE2 == type && s.ACCALENDARID == DefaultCalendarID && s.ADDATEEND == null).FirstOrDefault();

            if (entity != null)
            {
                var current = DateTime.Now;
                TimeSpan time = current - entity.ADDATESTART.Value;
                // The int cast holds elapsed time only up to 2,147,483,647 ms, about 24.8 days.
                int timeMilliseconds = (int)time.TotalMilliseconds;
                return new TimeRecordOpenRecordType { InProgress = true, Milliseconds = timeMilliseconds };
            }

            return new TimeRecordOpenRecordType { InProgress = false, Milliseconds = 0 }; ;
        }

        /// <summary>
        /// Duplicates the row with the given anQId under a new ANID of maximum plus one. It keeps
        /// the original dates, insert and change timestamps and users, but turns a null cost driver
        /// into an empty string. An unknown anQId does nothing.
        /// </summary>
        public void Copy(int anQId)
        {
            var entity = DbEntitySet.Where(q => q.anQId == anQId).FirstOrDefault();
            if (entity != null)
            {
                int anId = GetMaxAnId();

                THrPrsnCalendar thr3_copy = new THrPrsnCalendar()
                {
                    ANID = anId + 1,
                    ACCALENDARID = entity.ACCALENDARID,
                    ACCODE = entity.ACCODE,
                    ADDATESTART = entity.ADDATESTART,
                    ADDATEEND = entity.ADDATEEND,
                    ACTYPE2 = entity.ACTYPE2,
                    ACDEPT = entity.ACDEPT,
                    ACFINISHED = entity.ACFINISHED,
                    ACSTATUS = entity.ACSTATUS,
                    acHolidays = entity.acHolidays,
                    acWorkHourCode = entity.acWorkHourCode,
                    ADTIMEINS = entity.ADTIMEINS,
                    ADTIMECHG = entity.ADTIMECHG,
                    ANUSERINS = entity.ANUSERINS,
                    ANUSERCHG = entity.ANUSERCHG,
                    ACCOSTDRV = entity.ACCOSTDRV ?? string.Empty,
                    acEbolID = entity.acEbolID,
                    ACLNKKEY = entity.ACLNKKEY,
                    ACLNKKEY1 = entity.ACLNKKEY1,
                    ADDATE = entity.ADDATE,
                    ANLNKNO = entity.ANLNKNO,
                    ANLNKNO1 = entity.ANLNKNO1,
                    anYearFrom = entity.anYearFrom,
                    acNote = entity.acNote
                };

                DbEntitySet.Add(thr3_copy);
            }
        }

        /// <summary>
        /// Adds rows for every worker in the model: a single row when start and end fall on the
        /// same day, or one row per day when the end day is later. An end day before the start day
        /// adds nothing.
        /// </summary>
        public void AddNewRecords(TimeRecord model, int userId)
        {
            var anId = GetMaxAnId() + 1;

            var day = model.DateStart.Value.Date;
            var dateEnd = model.DateEnd.Value.Date;

            foreach (var worker in model.Workers)
            {
                if (day == dateEnd)
                {
                    THrPrsnCalendar entity = new THrPrsnCalendar
                    {
                        ANID = anId,
                        ACCALENDARID = (model.IsAbsence) ? "201" : DefaultCalendarID,
                        ACCODE = worker,
                        ADDATESTART = model.DateStart,
                        ADDATEEND = model.DateEnd,
                        ACTYPE2 = model.Type,
                        ACDEPT = model.Department,
                        ACFINISHED = "F",
                        ACSTATUS = "F",
                        acHolidays = "F",
                        acWorkHourCode = string.Empty,
                        acNote = model.Note,
                        ADTIMEINS = DateTime.Now,
                        ADTIMECHG = DateTime.Now,
                        ANUSERINS = userId,
                        ANUSERCHG = userId,
                        ACCOSTDRV = model.CostDrv ?? string.Empty,
                    };

                    DbEntitySet.Add(entity);
                    anId++;
                }
                else if (day != dateEnd && dateEnd > day)
                {
                    // Every day's row reuses the model's start and end time of day. Example: 1st
                    // 08:00 to 3rd 16:00 gives three rows, each running 08:00 to 16:00, on the
                    // 1st, 2nd and 3rd.
                    int listCount = (int)dateEnd.Subtract(day).TotalDays;

                    for (int i = 0; i <= listCount; i++)
                    {
                        var timeStart = model.DateStart.Value.TimeOfDay;
                        var timeEnd = model.DateEnd.Value.TimeOfDay;

                        // Because anId is set to each index, ids grow by i per step: starting from
                        // A, the days get A, A+1, A+3, A+6, and the increment after the loop makes
                        // the next worker start one past the last id.
                        var anIdIndex = anId + i;

                        THrPrsnCalendar entity = new THrPrsnCalendar
                        {
                            ANID = anIdIndex,
                            ACCALENDARID = (model.IsAbsence) ? "201" : DefaultCalendarID,
                            ACCODE = worker,
                            ADDATESTART = new DateTime(day.Year, day.Month, day.Day, timeStart.Hours, timeStart.Minutes, timeStart.Seconds).AddDays(i),
                            ADDATEEND = new DateTime(day.Year, day.Month, day.Day, timeEnd.Hours, timeEnd.Minutes, timeEnd.Seconds).AddDays(i),
                            ACTYPE2 = model.Type,
                            ACDEPT = model.Department,
                            ACFINISHED = "F",
                            ACSTATUS = "F",
                            acHolidays = "F",
                            acWorkHourCode = string.Empty,
                            acNote = model.Note,
                            ADTIMEINS = DateTime.Now,
                            ADTIMECHG = DateTime.Now,
                            ANUSERINS = userId,
                            ANUSERCHG = userId,
                            ACCOSTDRV = model.CostDrv ?? string.Empty,
                        };

                        DbEntitySet.Add(entity);
                        anId = anIdIndex;
                    }

                    anId++;
                }
            }
        }

        /// <summary>
        /// Stages one closed default-calendar row for the worker with the model's start and end,
        /// under ANID maximum plus one.
        /// </summary>
        public void AddAutomatic(TimeRecord model, string worker, int userId)
        {
            var anId = GetMaxAnId();

            THrPrsnCalendar entity = new THrPrsnCalendar
            {
                ANID = anId + 1,
                ACCALENDARID = DefaultCalendarID,
                ACCODE = worker,
                ADDATESTART = model.DateStart,
                ADDATEEND = model.DateEnd,
                ACTYPE2 = model.Type,
                ACDEPT = model.Department,
                ACFINISHED = "F",
                ACSTATUS = "F",
                acHolidays = "F",
                acWorkHourCode = string.Empty,
                acNote = model.Note,
                ADTIMEINS = DateTime.Now,
                ADTIMECHG = DateTime.Now,
                ANUSERINS = userId,
                ANUSERCHG = userId,
                ACCOSTDRV = model.CostDrv ?? string.Empty,
            };

            DbEntitySet.Add(entity);
        }

        /// <summary>
        /// Leave totals come only from the worker's vacation row for the current year; when there
        /// is no row, all three totals are 0.
        /// </summary>
        public TimeRecordTotal GetTotals(TimeRecordFilterRequest request, string worker)
        {
            var vacation = GetPersonVacation(worker);

            return new TimeRecordTotal
            {
                GrantedLeaveDays = vacation?.AllowedLeave ?? 0,
                UsedLeaveDays = vacation?.UsedLeave ?? 0,
                RemainingLeaveDays = vacation?.RemainingLeave ?? 0,
            };
        }

        /// <summary>
        /// An unknown anQId is ignored rather than reported.
        /// </summary>
        public void Delete(int anQId)
        {
            var model = DbEntitySet.Where(q => q.anQId == anQId).FirstOrDefault();
            if (model == null)
            {
                return;
            }

            DbEntitySet.Remove(model);
        }

        public void DeleteRecord(TimeRecord model)
        {
            // Removes the listed workers' rows of the given type whose start and end both lie
            // inside the model's range. In SQL a null end does not satisfy the <= comparison, so
            // open records are kept.
            var prsnCalendar = DbEntitySet.Where(q => model.Workers.Contains(q.ACCODE) && q.ADDATESTART >= model.DateStart && q.ADDATEEND <= model.DateEnd && q.ACTYPE2 == model.Type).ToList();
            // ToList never returns null, so only the empty case returns early here.
            if (prsnCalendar == null || prsnCalendar.Count() == 0)
            {
                return;
            }

            DbEntitySet.RemoveRange(prsnCalendar);
        }

        /// <summary>
        /// Returns the first row with no end date on the default calendar for the worker; Save
        /// leaves new rows open this way, and FinishOpenRecord looks them up here.
        /// </summary>
        public THrPrsnCalendar GetOpenRecord(string worker)
        {
            return DbEntitySet.Where(s => s.ACCODE == worker && s.ACCALENDARID == DefaultCalendarID && s.ADDATEEND == null).FirstOrDefault();
        }

        /// <summary>
        /// Case-insensitive prefix search on the cost driver code, sorted by code and limited to
        /// 100 results; a null or empty term returns the first 100.
        /// </summary>
        public IQueryable<VHeCostDrvActive> GetCostDrivers(string searchTerm)
        {
            return Context.VHeCostDrivers
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.acCostDrv.ToLower().StartsWith(searchTerm.ToLower()))
                .OrderBy(o => o.acCostDrv)
                .Take(100);
        }

        /// <summary>
        /// Lists every cost driver code for the filter dropdown, with no limit and no ordering.
        /// </summary>
        public List<CostDriversFilterData> GetCostDrvFilterDropdownData()
        {
            var result = Context.VHeCostDrivers.Select(x => new CostDriversFilterData { Name = x.acCostDrv });
            return result.ToList();
        }

        /// <summary>
        /// Runs the "TimeAttendance.GetVacation" SQL resource for the current calendar year and
        /// returns its first row, or null when it returns none.
        /// </summary>
        private VacationQuery GetPersonVacation(string worker)
        {

            var script = SqlResourceHelper.GetResourceContent("TimeAttendance.GetVacation");
            return SpCall.WithContext(Context).WithSql(script)
                .WithParameter("year", DateTime.Now.Year)
                .WithParameter("worker", worker)
                .ExecuteScript<VacationQuery>().FirstOrDefault();
        }

        /// <summary>
        /// Reads the highest stored ANID. Rows staged in this context but not yet saved are not
        /// counted, which is why callers add their own offsets for several new rows.
        /// </summary>
        private int GetMaxAnId()
        {
            var nbitext = DbEntitySet.DefaultIfEmpty().Max(s => s.ANID);
            return nbitext;
        }

        /// <summary>
        /// Sums considered minutes of closed rows, leaving out calendars "201", "000" and "001",
        /// converts them to whole hours by truncation and rounds days up in units of 8 hours.
        /// Example: 1,000 minutes give 16.67 hours, kept as 16, which is exactly 2 days; 1,020
        /// minutes give 17 hours and 3 days.
        /// </summary>
        private KeyValuePair<string, string> GetWorkingHoursAndDays(List<TimeRecordQuery> list)
        {
            var workingDayHours = 8;
            var hours = (int)TimeSpan.FromMinutes(list.Where(s => s.AdDateEnd.HasValue && s.AcCalendarId != "201" && s.AcCalendarId != "000" && s.AcCalendarId != "001").Sum(s => s.AnConsideredTimeMin)).TotalHours;
            var extraHour = (hours % workingDayHours) > 0 ? 1 : 0;
            var days = (hours / workingDayHours) + extraHour;
            // Both values are returned as strings, hours in Key and days in Value, as
            // GetSalaryImportReports reads them.
            return new KeyValuePair<string, string>(hours.ToString(), days.ToString());
        }
    }
}
