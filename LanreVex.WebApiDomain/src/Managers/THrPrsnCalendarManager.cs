/*
 * Reads and writes worker time records in a person-calendar table through Entity Framework. The
 * listing methods run a stored SQL script through GetItems with the worker, user and date range,
 * then narrow its rows with the request's filters. The salary report also groups those rows in
 * memory and totals their hours and days. New rows take IDs above the current maximum ANID, and
 * every write only adds, updates or removes entities on the DbSet, so nothing is committed until
 * the context is saved. An open record is a default-calendar row with no end time; GetOpenRecord,
 * GetOpenType and FinishOpenRecord find it, time it and close it.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
// ReSharper disable StringLiteralTypo

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnCalendarManager : BaseManager<THrPrsnCalendar>, ITHrPrsnCalendarManager
    {
        /// <summary>
        /// Calendar ID given to every row this class creates, except absence rows from
        /// AddNewRecords, which get "201". The open-record lookups and the salary report also
        /// filter on it.
        /// </summary>
        private const string DefaultCalendarID = "202";

        public THrPrsnCalendarManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// If the request names no workers, it is changed in place to hold only the calling worker
        /// before GetItems runs, so the script receives that worker as its selection.
        /// </summary>
        public IQueryable<TimeRecordQuery> GetTimeRecords(TimeRecordFilterRequest request, string worker, int userId)
        {
            if (request.Workers == null || request.Workers.Count() == 0)
            {
                request.Workers = new List<string>()
                {
                    worker
                };
            }

            // Keywords match a department by prefix or a type name anywhere in it. Each list
            // filter applies only when it is non-empty, and the newest start comes first.
            var query = GetItems(request, worker, userId)
                .Where(q =>
                    (string.IsNullOrEmpty(request.Keywords) ||
                        q.AcCalendarDept.StartsWith(request.Keywords) ||
                        q.AcTypeName.Contains(request.Keywords)) &&
                    (request.Departments == null ||
                        request.Departments.Count() == 0 ||
                        request.Departments.Contains(q.AcCalendarDept)) &&
                    (request.CostDrivers == null ||
                        request.CostDrivers.Count() == 0 ||
                        request.CostDrivers.Contains(q.AcCostDrv)) &&
                    (request.WorkObligations == null ||
                        request.WorkObligations.Count() == 0 ||
                        request.WorkObligations.Contains(q.AcTypeCode))).
                OrderByDescending(s => s.AdDateStart);
            return query;
        }

        /// <summary>
        /// Same script rows as GetTimeRecords, but departments match the worker's own department
        /// and obligations match the current status code. Rows are sorted by worker, then newest
        /// start first.
        /// </summary>
        public IQueryable<TimeRecordQuery> GetTimeAttendance(TimeRecordFilterRequest request, string worker, int userId)
        {
            var query = GetItems(request, worker, userId)
                .Where(q =>
                    (request.Departments == null ||
                        request.Departments.Count() == 0 ||
                        request.Departments.Contains(q.AcWorkerDept)) &&
                    (request.WorkObligations == null ||
                        request.WorkObligations.Count() == 0 ||
                        request.WorkObligations.Contains(q.AcCurrentStatusCode))).
                OrderBy(s => s.AcWorker).ThenByDescending(s => s.AdDateStart);
            return query;
        }

        /// <summary>
        /// AsEnumerable makes all filtering and grouping below run in memory on the script's rows.
        /// Only default-calendar rows with an earning type are kept. Groups are keyed on trimmed
        /// worker, earning type, department and cost driver, so "A1 " and "A1" fall into one group.
        /// A blank worker department falls back to the calendar department.
        /// </summary>
        public IEnumerable<SalaryImportReport> GetSalaryImportReports(TimeRecordFilterRequest request, string worker, int userId)
        {
            var query = GetItems(request, worker, userId).AsEnumerable()
                .Where(s => s.AcCalendarId == DefaultCalendarID && !string.IsNullOrWhiteSpace(s.AcET))
                .Where(q =>
                    (request.Departments == null ||
                        request.Departments.Count() == 0 ||
                        request.Departments.Contains(q.AcWorkerDept)) &&
                    (request.WorkObligations == null ||
                        request.WorkObligations.Count() == 0 ||
                        request.WorkObligations.Contains(q.AcET)))
                .GroupBy(s => new
                {
                    Worker = NormalizeGroupKey(s.AcWorker),
                    EarningType = NormalizeGroupKey(s.AcET),
                    Department = NormalizeGroupKey(string.IsNullOrWhiteSpace(s.AcWorkerDept) ? s.AcCalendarDept : s.AcWorkerDept),
                    CostDrv = NormalizeGroupKey(s.AcCostDrv)
                })
                .Select(group =>
                {
                    // The job is the first non-blank one in the group, or empty if none has one.
                    var jobAbrev = group.Select(x => x.AcJob).FirstOrDefault(x => !string.IsNullOrWhiteSpace(x)) ?? string.Empty;
                    // Both values come back as strings; see GetWorkingHoursAndDays for the
                    // rounding.
                    var (hours, days) = GetWorkingHoursAndDays(group.ToList());

                    return new SalaryImportReport
                    {
                        AcWorker = group.Key.Worker,
                        acET = group.Key.EarningType,
                        acCostDrv = group.Key.CostDrv,
                        AcJob = jobAbrev,
                        AcDept = group.Key.Department,
                        Hours = hours,
                        Days = days
                    };
                })
                .OrderBy(s => s.AcWorker);

            return query;
        }

        /// <summary>
        /// Null, empty and whitespace-only keys all become empty, so these rows share one group
        /// instead of splitting by spacing.
        /// </summary>
        private static string NormalizeGroupKey(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        }

        /// <summary>
        /// Loads the embedded SQL script and runs it with a 300-second timeout. The three list
        /// filters pass through ToSqlString with ';' as the separator.
        /// </summary>
        private IQueryable<TimeRecordQuery> GetItems(TimeRecordFilterRequest request, string Worker, int userId)
        {
            var scriptResult = SqlResourceHelper.GetResourceContent("TimeAttendance.GetTimeRecords");
            // DateEnd is moved to midnight after its date, so times later on the last day still
            // lie before that bound. The start is cut to its date.
            var result = SpCall.WithContext(Context)
                  .WithSql(scriptResult)
                  .WithParameter("userId", userId)
                  .WithParameter("Worker", Worker)
                  .WithParameter("SelectedWorkers", request.Workers.ToSqlString(';'))
                  .WithParameter("AcActive", request.WorkingStatuses.ToSqlString(';'))
                  .WithParameter("WorkerStatuses", request.EmploymentStatuses.ToSqlString(';'))
                  .WithParameter("DateStart", request.DateStart.Date)
                  .WithParameter("DateEnd", request.DateEnd.Date.AddDays(1))
                  .WithTimeout(300)
                  .ExecuteScript<TimeRecordQuery>();

            return result;
        }

        /// <summary>
        /// Looks the record up by anQId. If none exists, it inserts a new open row (no end time)
        /// for the given worker. If one exists, it keeps the stored day and replaces the clock
        /// times.
        /// </summary>
        public TimeRecord Save(TimeRecord model, string worker, int userId)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.anQId == model.AnQId);

            if (entity == null)
            {
                var anId = GetMaxAnId();
                // Both the start and the insert/change timestamps use the model's start, or the
                // current time if it has none.
                var now = model.DateStart ?? DateTime.Now;

                entity = new THrPrsnCalendar
                {
                    ANID = anId + 1,
                    ACCALENDARID = DefaultCalendarID,
                    ACCODE = worker,
                    ADDATESTART = now,
                    ACTYPE2 = model.Type,
                    ACDEPT = model.Department,
                    ACFINISHED = "F",
                    ACSTATUS = "F",
                    acHolidays = "F",
                    acWorkHourCode = string.Empty,
                    acNote = model.Note,
                    ADTIMEINS = now,
                    ADTIMECHG = now,
                    ANUSERINS = userId,
                    ANUSERCHG = userId,
                    ACCOSTDRV = model.CostDrv == null ? string.Empty : model.CostDrv,
                };
                DbEntitySet.Add(entity);
            }
            else
            {
                // Only the time of day changes. For example, a stored start at 08:00 with
                // TimeStart 07:30 and TimeEnd 16:00 becomes 07:30 to 16:00 on the same day.
                var date = entity.ADDATESTART.Value;
                entity.ADDATESTART = new DateTime(date.Year, date.Month, date.Day,
                    model.TimeStart.Hours, model.TimeStart.Minutes, model.TimeStart.Seconds);

                // The end is written only when it is later than the start. Otherwise any existing
                // end is left as it is.
                if (model.TimeEnd > model.TimeStart)
                {
                    var endNow = date;

                    entity.ADDATEEND = new DateTime(endNow.Year, endNow.Month, endNow.Day,
                        model.TimeEnd.Hours, model.TimeEnd.Minutes, model.TimeEnd.Seconds);
                }

                entity.ACTYPE2 = model.Type;
                entity.ACDEPT = model.Department;
                entity.acNote = model.Note;
                entity.ADTIMECHG = DateTime.Now;
                entity.ANUSERCHG = userId;
                entity.ACCOSTDRV = model.CostDrv == null ? string.Empty : model.CostDrv;
                DbEntitySet.Update(entity);
            }

            return entity.ToResponseModels();
        }

        /// <summary>
        /// Closes the worker's open record at dateTimeEnd, splitting it into one row per calendar
        /// day. With no open record nothing changes. An end date before the start date makes the
        /// loop run zero times, so nothing changes either.
        /// </summary>
        public void FinishOpenRecord(string worker, int userId, DateTime dateTimeEnd)
        {
            var entity = GetOpenRecord(worker);
            var anId = GetMaxAnId();
            var anIdCounter = anId + 1;

            if (entity != null)
            {
                var startDate = entity.ADDATESTART.Value.Date;
                var endDate = dateTimeEnd.Date;

                if (startDate != endDate)
                {
                    // Example: a record opened on day D at 22:00 and ended on D+2 at 06:00 gives
                    // days = 2. The original row closes at D 23:59:59. Then rows D+1
                    // 00:00:00–23:59:59 (ID max+2) and D+2 00:00:00–06:00 (ID max+3) are added.
                    var days = (int)endDate.Subtract(startDate).TotalDays;

                    for (var i = 0; i <= days; i++)
                    {
                        if (i == 0)
                        {
                            entity.ADDATEEND = new DateTime(startDate.Year, startDate.Month, startDate.Day,
                                23, 59, 59);
                            entity.ADTIMECHG = DateTime.Now;
                            entity.ANUSERCHG = userId;
                            DbEntitySet.Update(entity);
                        }
                        else if (i == days)
                        {
                            var start = new DateTime(startDate.Year, startDate.Month, startDate.Day,
                                0, 0, 0).AddDays(i);
                            // Each new row copies its fields from the previous row, and these
                            // fields stay the same from day to day. The ID is the maximum plus one
                            // plus i.
                            entity = SetDefaultEntity(entity, anIdCounter + i, start, dateTimeEnd, userId);
                            DbEntitySet.Add(entity);
                        }
                        else
                        {
                            var start = new DateTime(startDate.Year, startDate.Month, startDate.Day,
                                0, 0, 0).AddDays(i);
                            var end = new DateTime(startDate.Year, startDate.Month, startDate.Day,
                                23, 59, 59).AddDays(i);

                            entity = SetDefaultEntity(entity, anIdCounter + i, start, end, userId);
                            DbEntitySet.Add(entity);
                        }
                    }
                }
                else
                {
                    // On the same day the original row simply gets the exact end time.
                    entity.ADDATEEND = dateTimeEnd;
                    entity.ADTIMECHG = DateTime.Now;
                    entity.ANUSERCHG = userId;
                    DbEntitySet.Update(entity);
                }
            }
        }


        /// <summary>
        /// Builds a fresh row for the given ID and span, copying worker, type, department, note and
        /// cost driver from the template. The calendar is always the default, and the status flags
        /// are reset to "F".
        /// </summary>
        private THrPrsnCalendar SetDefaultEntity(THrPrsnCalendar entity, int anId, DateTime start, DateTime end, int userId)
        {
            return new THrPrsnCalendar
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
        }

        /// <summary>
        /// Reports whether this worker has an unfinished record of this type and how long it has
        /// run. For example, a start two hours ago gives 7,200,000 milliseconds, truncated to int.
        /// </summary>
        public TimeRecordOpenRecordType GetOpenType(string type, string worker)
        {
            var openRecord = DbEntitySet.Where(s =>
                s.ACCODE == worker &&
                s.ACTYPE2 == type &&
                s.ACCALENDARID == DefaultCalendarID &&
                s.ADDATEEND == null).FirstOrDefault();

            if (openRecord != null)
            {
                var milliseconds = (DateTime.Now - openRecord.ADDATESTART.Value).TotalMilliseconds;
                var baseMilliseconds = (int)milliseconds;

                return new TimeRecordOpenRecordType
                {
                    InProgress = true,
                    Milliseconds = baseMilliseconds
                };
            }

            return new TimeRecordOpenRecordType
            {
                InProgress = false,
                Milliseconds = 0
            };
        }

        /// <summary>
        /// Duplicates the record with this anQId under a new ANID, keeping its dates, status flags,
        /// link fields and audit values. A null cost driver becomes empty. An unknown anQId adds
        /// nothing.
        /// </summary>
        public void Copy(int anQId)
        {
            var model = DbEntitySet.FirstOrDefault(q => q.anQId == anQId);

            if (model != null)
            {
                var anId = GetMaxAnId();

                var entity = new THrPrsnCalendar
                {
                    ANID = anId + 1,
                    ACCALENDARID = model.ACCALENDARID,
                    ACCODE = model.ACCODE,
                    ADDATESTART = model.ADDATESTART,
                    ADDATEEND = model.ADDATEEND,
                    ACTYPE2 = model.ACTYPE2,
                    ACDEPT = model.ACDEPT,
                    ACFINISHED = model.ACFINISHED,
                    ACSTATUS = model.ACSTATUS,
                    acHolidays = model.acHolidays,
                    acWorkHourCode = model.acWorkHourCode,
                    ADTIMEINS = model.ADTIMEINS,
                    ADTIMECHG = model.ADTIMECHG,
                    ANUSERINS = model.ANUSERINS,
                    ANUSERCHG = model.ANUSERCHG,
                    ACCOSTDRV = model.ACCOSTDRV == null ? string.Empty : model.ACCOSTDRV,
                    acEbolID = model.acEbolID,
                    ACLNKKEY = model.ACLNKKEY,
                    ACLNKKEY1 = model.ACLNKKEY1,
                    ADDATE = model.ADDATE,
                    ANLNKNO = model.ANLNKNO,
                    ANLNKNO1 = model.ANLNKNO1,
                    anYearFrom = model.anYearFrom,
                    acNote = model.acNote,
                };

                DbEntitySet.Add(entity);
            }
        }

        /// <summary>
        /// Creates records for every listed worker across the model's date range. Both DateStart
        /// and DateEnd must have values.
        /// </summary>
        public void AddNewRecords(TimeRecord model, int userId)
        {
            var anId = GetMaxAnId() + 1;
            var dateStart = model.DateStart.Value.Date;
            var dateEnd = model.DateEnd.Value.Date;

            foreach (var worker in model.Workers)
            {
                // A single-day range gives one row per worker, with the model's exact start and
                // end.
                if (dateStart == dateEnd)
                {
                    var entity = new THrPrsnCalendar
                    {
                        ANID = anId,
                        ACCALENDARID = model.IsAbsence ? "201" : DefaultCalendarID,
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
                        ACCOSTDRV = model.CostDrv == null ? string.Empty : model.CostDrv,
                    };

                    DbEntitySet.Add(entity);
                    anId++;
                }
                else if (dateStart != dateEnd && dateEnd > dateStart)
                {
                    // Multi-day ranges give one row per day, each with the start clock time of
                    // DateStart and the end clock time of DateEnd. A range that ends before it
                    // starts adds nothing for that worker.
                    var days = (int)dateEnd.Subtract(dateStart).TotalDays;

                    for (var i = 0; i <= days; i++)
                    {
                        var startTime = model.DateStart.Value.TimeOfDay;
                        var endTime = model.DateEnd.Value.TimeOfDay;
                        var currentAnId = anId + i;

                        var entity = new THrPrsnCalendar
                        {
                            ANID = currentAnId,
                            ACCALENDARID = model.IsAbsence ? "201" : DefaultCalendarID,
                            ACCODE = worker,
                            ADDATESTART = new DateTime(dateStart.Year, dateStart.Month, dateStart.Day,
                                startTime.Hours, startTime.Minutes, startTime.Seconds).AddDays(i),
                            ADDATEEND = new DateTime(dateStart.Year, dateStart.Month, dateStart.Day,
                                endTime.Hours, endTime.Minutes, endTime.Seconds).AddDays(i),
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
                            ACCOSTDRV = model.CostDrv == null ? string.Empty : model.CostDrv,
                        };

                        DbEntitySet.Add(entity);
                        // anId ends on the last ID used, and the increment after the loop moves
                        // past it. Example: max 10, a three-day range → IDs 11, 12 and 13, and the
                        // next worker starts at 14.
                        anId = currentAnId;
                    }

                    anId++;
                }
            }
        }

        /// <summary>
        /// Adds one default-calendar record for the worker with the model's start and end as given,
        /// with no splitting by day.
        /// </summary>
        public void AddAutomatic(TimeRecord model, string worker, int userId)
        {
            var anId = GetMaxAnId();
            var entity = new THrPrsnCalendar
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
                ACCOSTDRV = model.CostDrv == null ? string.Empty : model.CostDrv,
            };

            DbEntitySet.Add(entity);
        }

        /// <summary>
        /// Only the current year's vacation figures for the worker are used. A missing result gives
        /// zeros.
        /// </summary>
        public TimeRecordTotal GetTotals(TimeRecordFilterRequest request, string worker)
        {
            var vacation = GetPersonVacation(worker);
            return new TimeRecordTotal
            {
                GrantedLeaveDays = vacation?.AllowedLeave ?? 0,
                UsedLeaveDays = vacation?.UsedLeave ?? 0,
                RemainingLeaveDays = vacation?.RemainingLeave ?? 0
            };
        }

        /// <summary>
        /// Removes the record with this anQId; an unknown ID is ignored.
        /// </summary>
        public void Delete(int anQId)
        {
            var entity = DbEntitySet.Where(q => q.anQId == anQId).FirstOrDefault();

            if (entity == null)
            {
                return;
            }

            DbEntitySet.Remove(entity);
        }

        public void DeleteRecord(TimeRecord model)
        {
            // Matches the listed workers' rows of this type that lie wholly inside the range. Rows
            // with no end fail the end comparison, so open records are never removed here.
            var list = DbEntitySet.Where(q => model.Workers.Contains(q.ACCODE) && q.ADDATESTART >= model.DateStart && q.ADDATEEND <= model.DateEnd && q.ACTYPE2 == model.Type).ToList();

            if (list == null || list.Count() == 0)
            {
                return;
            }

            DbEntitySet.RemoveRange(list);
        }

        /// <summary>
        /// Returns a default-calendar row for the worker that has no end, or null. The query has no
        /// ordering, so if several are open, any one may come back.
        /// </summary>
        public THrPrsnCalendar GetOpenRecord(string worker)
        {
            var model = DbEntitySet.FirstOrDefault(s => s.ACCODE == worker && s.ACCALENDARID == DefaultCalendarID && s.ADDATEEND == null);
            return model;
        }

        /// <summary>
        /// Case-insensitive prefix search over cost drivers, sorted by name and capped at 100. An
        /// empty term returns the first 100.
        /// </summary>
        public IQueryable<VHeCostDrvActive> GetCostDrivers(string searchTerm)
        {
            var result = Context.VHeCostDrivers.Where(x => string.IsNullOrEmpty(searchTerm) || x.acCostDrv.ToLower().StartsWith(searchTerm.ToLower())).OrderBy(o => o.acCostDrv).Take(100);
            return result;
        }

        public List<CostDriversFilterData> GetCostDrvFilterDropdownData()
        {
            // Unlike GetCostDrivers, this loads every cost driver name, with no filter or limit.
            var result = Context.VHeCostDrivers.Select(x => new CostDriversFilterData { Name = x.acCostDrv }).ToList();
            return result;
        }

        /// <summary>
        /// Runs the vacation script for the current calendar year and returns its first row, or
        /// null.
        /// </summary>
        private VacationQuery GetPersonVacation(string worker)
        {
            var scriptResult = SqlResourceHelper.GetResourceContent("TimeAttendance.GetVacation");
            var result = SpCall.WithContext(Context)
                  .WithSql(scriptResult)
                  .WithParameter("year", DateTime.Now.Year)
                  .WithParameter("worker", worker)
                  .ExecuteScript<VacationQuery>().FirstOrDefault();
            return result;
        }

        /// <summary>
        /// New IDs are built from this value plus one, so rows added earlier in the same context
        /// but not yet saved are not counted.
        /// </summary>
        private int GetMaxAnId()
        {
            var maxAnId = DbEntitySet.DefaultIfEmpty().Max(s => s.ANID);
            return maxAnId;
        }

        /// <summary>
        /// Returns total hours and the number of 8-hour days needed to cover them, rounded up.
        /// </summary>
        private static KeyValuePair<string, string> GetWorkingHoursAndDays(List<TimeRecordQuery> list)
        {
            const int totalHoursInDay = 8;

            // Only rows with an end time count, and calendars "201", "000" and "001" are excluded.
            var sumMinutes = list.Where(s => s.AdDateEnd.HasValue && s.AcCalendarId != "201" && s.AcCalendarId != "000" && s.AcCalendarId != "001")
                .Sum(s => s.AnConsideredTimeMin);

            // Hours are truncated. For example, 1100 minutes is 18.33 hours, which becomes 18.
            var totalConsideredTime = (int)TimeSpan.FromMinutes(sumMinutes).TotalHours;

            // Any leftover hours add one more day. For example, 18 hours → 18 / 8 = 2, plus 1 = 3
            // days, while 16 hours gives exactly 2 days.
            var extraOverTime = totalConsideredTime % totalHoursInDay > 0 ? 1 : 0;

            var days = totalConsideredTime / totalHoursInDay + extraOverTime;

            return new KeyValuePair<string, string>(totalConsideredTime.ToString(), days.ToString());
        }
    }
}
