/*
 * Builds time-and-attendance views for workers by running SQL scripts loaded from resources
 * through SpCall and then shaping the rows in memory. GetSalaryImportReports groups rows per
 * worker and acET into hour and day totals, and GetDays supplies the day count. GetAttendance runs
 * one period query and then, for each supplied employee, picks the current, first-arrival and
 * last-departure rows. It also runs a per-worker query through GetAttendanceDataByDate, sums
 * period minutes with GetPeriodAttendanceMinutes and asks the calendar manager for totals.
 * DisplayTime formats all minute values. The two private minute helpers measure open records (no
 * end) up to the current time, while the salary report skips them.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    public class TimeAttendanceManager : BaseManager<THrPrsnCalendar>, ITimeAttendanceManager
    {
        /// <summary>
        /// Only rows with this calendar ID count toward the today and period minutes; other rows
        /// still feed status, arrival and departure.
        /// </summary>
        private const string DefaultCalendarID = "202";

        /// <summary>
        /// Supplies the actual, considered, planned, absence and saldo totals that GetAttendance
        /// formats for each worker.
        /// </summary>
        private readonly ITHrPrsnCalendarManager _tHrPrsnCalendarManager;

        public TimeAttendanceManager(PantheonDbContext context, ITHrPrsnCalendarManager tHrPrsnCalendarManager) : base(
            context)
        {
            _tHrPrsnCalendarManager = tHrPrsnCalendarManager;
        }

        public IEnumerable<SalaryImportReport> GetSalaryImportReports(TimeAttendanceFilterRequest request)
        {
            var script = SqlResourceHelper.GetResourceContent("TimeAttendance.GetSalaryImportRecords");

            // DateEnd is passed as midnight of the following day, e.g. an end of 5 March becomes 6
            // March 00:00. A null or empty filter list leaves that dimension unfiltered.
            var result = SpCall.WithContext(Context)
                .WithSql(script)
                .WithParameter("DateStart", request.DateStart.Date)
                .WithParameter("DateEnd", request.DateEnd.Date.AddDays(1))
                .ExecuteScript<SalaryImportReportQuery>()
                .Where(q => (request.Departments == null || request.Departments.Count() == 0 ||
                             request.Departments.Contains(q.AcDept))
                            && (request.WorkObligations == null || request.WorkObligations.Count() == 0 ||
                                request.WorkObligations.Contains(q.acET))
                            && (request.Workers == null || request.Workers.Count() == 0 ||
                                request.Workers.Contains(q.AcWorker)));


            // Every row in a group shares the same AcWorker, so each FirstOrDefault predicate
            // matches the group's first row, and job, department and cost driver come from it.
            // Hours sums closed spans and then truncates, e.g. 7.5 + 1.75 = 9.25 gives "9".
            return result.GroupBy(s => new {s.acET, s.AcWorker}).Select(x => new SalaryImportReport
                {
                    AcWorker = x.Key.AcWorker,
                    acET = x.Key.acET,
                    AcJob = x.FirstOrDefault(s => s.AcWorker == x.Key.AcWorker).AcJob,
                    AcDept = x.FirstOrDefault(s => s.AcWorker == x.Key.AcWorker).AcDept,
                    acCostDrv = x.FirstOrDefault(s => s.AcWorker == x.Key.AcWorker).acCostDrv,
                    Hours = ((int) x.Where(s => s.adDateEnd != null)
                        .Sum(s => (s.adDateEnd.Value - s.adDateStart.Value).TotalHours)).ToString(),
                    Days = GetDays(x.ToList())
                })
                .OrderBy(s => s.AcWorker);
        }

        public string GetDays(List<SalaryImportReportQuery> list)
        {
            // Only closed records count; each span uses the full start and end date and time.
            // The total is truncated to whole hours before dividing.
            var sum =
                (int) list.Where(s => s.adDateEnd != null)
                    .Sum(s => (s.adDateEnd.Value - s.adDateStart.Value).TotalHours);
            // Rounds up to started eight-hour days, e.g. 17 hours gives 2 + 1 = "3", 16 gives "2"
            // and 0 gives "0".
            var remainder = sum % 8 > 0 ? 1 : 0;
            return (sum / 8 + remainder).ToString();
        }

        public IEnumerable<TimeAttendance> GetAttendance(TimeAttendanceFilterRequest request, IEnumerable<VhrPrsn> employees)
        {
            var script = SqlResourceHelper.GetResourceContent("TimeAttendance.GetEmployeeAttendance");

            var dateStart = request.DateStart.Date;
            var dateEnd = request.DateEnd.Date;

            // Today's date decides below whether arrival and departure times are shown.
            var dateTimeNow = DateTime.Now.Date;

            var items = SpCall.WithContext(Context)
                .WithSql(script)
                .WithParameter("DateStart", dateStart)
                .WithParameter("DateEnd", dateEnd.AddDays(1))
                .ExecuteScript<AttendanceQuery>();

            var attendance = new List<TimeAttendance>();

            foreach (var item in employees)
            {
                // Rows are matched to the employee by AcCode against acWorker.
                var subItems = items.Where(s => s.AcCode == item.acWorker);
                // Earliest row that starts on the first day of the range.
                var attendanceStartDateTime =
                    subItems.Where(s => s.ADDATESTART.Value.Date == dateStart)
                        .OrderBy(s => s.ADDATESTART).FirstOrDefault();
                // The first open row (no end) gives the current status; with none, all status,
                // color, icon and note fields stay null.
                var attendanceCurrentItem = subItems.Where(s => s.ADDATEEND == null).FirstOrDefault();
                // Latest row that ends on the last day of the range.
                var attendanceEndDateTime =
                    subItems.Where(s => s.ADDATEEND.Value.Date == dateEnd)
                        .OrderByDescending(s => s.ADDATEEND).FirstOrDefault();
                // Each employee adds one more script call here and one GetTotals call below, on
                // top of the shared period query.
                var attendanceTodayData = GetAttendanceDataByDate(item.acWorker, dateStart, dateEnd);
                var periodAttendanceTotalMinutes = GetPeriodAttendanceMinutes(items, item.acWorker);
                var timeCalc = _tHrPrsnCalendarManager.GetTotals(new TimeRecordFilterRequest
                {
                    DateEnd = request.DateEnd,
                    DateStart = request.DateStart
                }, item.acWorker);

                // FullName falls back to the worker code when either name part is empty. Arrival
                // shows only when the range starts today or covers a single day, and Departure
                // only when it ends today or covers a single day. For example, a range of 1 to 5
                // March viewed on 3 March shows neither.
                attendance.Add(new TimeAttendance
                {
                    Avatar = ImageHelper.GetWorkerLetterAvatar(item.acName, item.acSurname, item.acWorker),
                    ProfilePhoto = ImageHelper.GetOptimalSizeImage(item.acPicture),
                    WorkerCode = item.acWorker,
                    Lastname = item.acSurname,
                    Firstname = item.acName,
                    FullName =
                        !string.IsNullOrEmpty(item.acSurname) && !string.IsNullOrEmpty(item.acName) ?
                        $"{item.acSurname} {item.acName}" :
                        item.acWorker,
                    Department = item.acDept,
                    CurrentStatusCode = attendanceCurrentItem?.acTypeCode,
                    CurrentStatus = attendanceCurrentItem?.acTypeName,
                    StartDate = attendanceCurrentItem?.ADDATESTART,
                    EndDate = attendanceCurrentItem?.ADDATEEND,
                    Arrival = (dateStart == dateTimeNow || dateStart == dateEnd) ?
                        attendanceStartDateTime?.ADDATESTART?.ToShortTimeString() :
                        string.Empty,
                    Departure = (dateEnd == dateTimeNow || dateStart == dateEnd) ?
                        attendanceEndDateTime?.ADDATEEND?.ToShortTimeString() :
                        string.Empty,
                    Color = attendanceCurrentItem?.anColorBack.ToHexColor(),
                    Icon = attendanceCurrentItem?.acIconName,
                    Note = attendanceCurrentItem?.acNote,
                    TodayTime = DisplayTime(attendanceTodayData.TotalMinutes),
                    PeriodTime = DisplayTime(periodAttendanceTotalMinutes),
                    DisplayColorData = attendanceTodayData.DisplayColorData,
                    Actual = DisplayTime(timeCalc.Actual),
                    Considered = DisplayTime(timeCalc.Considered),
                    Planned = DisplayTime(timeCalc.Planned),
                    Absence = DisplayTime(timeCalc.Absence),
                    Saldo = DisplayTime(timeCalc.Saldo)
                });
            }

            // This filter runs on the built results against CurrentStatusCode. When a non-empty
            // filter is given, employees with no open record have a null code and stay only if the
            // list contains null.
            return attendance.Where(x =>
                request.WorkObligations == null || request.WorkObligations.Count() == 0 ||
                request.WorkObligations.Contains(x.CurrentStatusCode));
        }

        /// <summary>
        /// Unlike GetAttendance, this passes dateEnd as given, without adding a day. The calendar
        /// filter runs in memory after the script returns.
        /// </summary>
        private TimeAttendanceTodayData GetAttendanceDataByDate(string worker, DateTime dateStart, DateTime dateEnd)
        {
            var script = SqlResourceHelper.GetResourceContent("TimeAttendance.GetEmployeeAttendanceByDate");

            var items = SpCall.WithContext(Context)
                .WithSql(script)
                .WithParameter("DateStart", dateStart)
                .WithParameter("DateEnd", dateEnd)
                .WithParameter("worker", worker)
                .ExecuteScript<AttendanceQuery>().Where(s => s.AcCalendarId == DefaultCalendarID);

            // Each span is truncated to whole minutes on its own, and an open span runs until
            // DateTime.Now.
            var totalMinute = 0;
            foreach (var item in items)
            {
                if (item.ADDATEEND != null)
                    totalMinute += (int) item.ADDATEEND.Value.Subtract(item.ADDATESTART.Value).TotalMinutes;
                else totalMinute += (int) DateTime.Now.Subtract(item.ADDATESTART.Value).TotalMinutes;
            }
            var times = new List<TaDisplayColorData>();
            // Percentages are shares of row count, not of minutes, e.g. 4 rows with 1 of a type
            // give 25%. With no rows the loop never runs, so this zero is never a divisor.
            var total = items.Count();
            foreach (var item in items.GroupBy(s => s.acTypeName))
            {
                // Per type, closed and open minutes are each summed before truncation, so the type
                // times can differ by a minute or so from totalMinute, which truncates per row.
                var currentMinutes =
                    (int) items.Where(s => s.acTypeName == item.Key && s.ADDATEEND != null).Sum(s =>
                        s.ADDATEEND.Value.Subtract(s.ADDATESTART.Value).TotalMinutes);
                var outdatedMinutes = (int) items.Where(s => s.acTypeName == item.Key && s.ADDATEEND == null)
                    .Sum(s => DateTime.Now.Subtract(s.ADDATESTART.Value).TotalMinutes);
                var totalMinutes = currentMinutes + outdatedMinutes;

                // Results such as 33.333… keep all their digits. Replace turns a comma decimal
                // separator from the current culture into a dot.
                var percentage = (System.Convert.ToDouble(100) / System.Convert.ToDouble(total)) * item.Count();
                var currentTimeData = new TaDisplayColorData
                {
                    Percentage = $"{percentage.ToString().Replace(",", ".")}%",
                    Color = item.FirstOrDefault()?.anColorBack.ToHexColor(),
                    Icon = item.FirstOrDefault()?.acIconName,
                    Time = DisplayTime(totalMinutes)
                };
                times.Add(currentTimeData);
            }

            return new TimeAttendanceTodayData
            {
                TotalMinutes = totalMinute,
                DisplayColorData = times
            };
        }

        /// <summary>
        /// Repeats the minute total from GetAttendanceDataByDate over the rows of the period query,
        /// limited to one worker and the default calendar.
        /// </summary>
        private int GetPeriodAttendanceMinutes(IQueryable<AttendanceQuery> items, string worker)
        {
            var filteredItems = items.Where(s => s.AcCode == worker && s.AcCalendarId == DefaultCalendarID);
            var totalMinute = 0;
            foreach (var item in filteredItems)
            {
                if (item.ADDATEEND != null)
                    totalMinute += (int) item.ADDATEEND.Value.Subtract(item.ADDATESTART.Value).TotalMinutes;
                else totalMinute += (int) DateTime.Now.Subtract(item.ADDATESTART.Value).TotalMinutes;
            }
            return totalMinute;
        }

        /// <summary>
        /// D2 sets only a minimum width, so 6000 minutes shows as "100:00".
        /// </summary>
        private string DisplayTime(int minutes)
        {
            // A negative value gets a leading sign while hours and minutes use absolute values,
            // so -90 shows as "-01:30" and -30 shows as "-00:30".
            return $"{(minutes < 0 ? "-" : "")}{Math.Abs(minutes / 60):D2}:{Math.Abs(minutes % 60):D2}";
        }
    }
}
