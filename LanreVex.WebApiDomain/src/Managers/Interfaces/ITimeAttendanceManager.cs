/*
 * Declares time-attendance reads that share one filter request: salary import reports, and
 * attendance for a set of employees the caller supplies.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITimeAttendanceManager
    {
        IEnumerable<SalaryImportReport> GetSalaryImportReports(TimeAttendanceFilterRequest request);
        IEnumerable<TimeAttendance> GetAttendance(TimeAttendanceFilterRequest request, IEnumerable<VhrPrsn> employees);
    }
}
