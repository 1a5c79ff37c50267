/*
 * Fetches grouped time-attendance rows for a filter by running a stored procedure. It then keeps
 * only rows whose worker appears in the authorization view, with one row per worker. Filter lists
 * are passed to the procedure as strings built by ToSqlString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours.v2;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers.v2;

public class TPACalendarV2Manager : BaseManager<TPACalendar>, ITPACalendarV2Manager

{
    public TPACalendarV2Manager(PantheonDbContext context) : base(context)
    {
    }
    
    public IEnumerable<TimeAttendance> GetAttendances(TimeRecordFilterRequest request, string worker, int userId)
    {
        // A null worker is sent as an empty string. The dates are cut to their Date part so that a
        // time of day does not narrow the range. The procedure may run for up to 90 seconds.
        var list = SpCall.WithContext(Context)
            .WithParameter("@userId", userId)
            .WithParameter("@Worker", worker ?? string.Empty)
            .WithParameter("@SelectedWorkers", request.Workers.ToSqlString())
            .WithParameter("@WorkerStatuses", request.EmploymentStatuses.ToSqlString())
            .WithParameter("@AcActive", request.WorkingStatuses.ToSqlString())
            .WithParameter("@DateStart", request.DateStart.Date)
            .WithParameter("@DateEnd", request.DateEnd.Date)
            .WithParameter("@Departments", request.Departments.ToSqlString())
            .WithParameter("@WorkObligations", request.WorkObligations.ToSqlString())
            .WithSpName("pHR_GetTimeAttendanceGrouped")
            .WithTimeout(90)
            .ExecuteScript<TimeAttendance>().AsNoTracking();

        // Authorized worker codes are loaded once into a HashSet so each attendance row is checked
        // with a cheap lookup.
        var authoWorkers = Context.VHrPrsnAutho
            .Select(p => p.AcWorker)
            .Distinct()
            .ToHashSet();

        // ToList runs the procedure first, so filtering and DistinctBy run in memory. DistinctBy
        // keeps the first row per worker. For example, rows A, A, B with authorized set {A} yield
        // a single A row.
        return list
            .ToList()
            .Where(a => authoWorkers.Contains(a.Worker))
            .DistinctBy(a => a.Worker);
    }
}
