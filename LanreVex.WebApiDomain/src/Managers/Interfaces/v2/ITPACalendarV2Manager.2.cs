/*
 * Produces TimeAttendance entries for a TimeRecordFilterRequest, with worker and userId passed
 * outside the filter.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models.WorkHours.v2;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ITPACalendarV2Manager
    {
        IEnumerable<TimeAttendance> GetAttendances(TimeRecordFilterRequest request, string worker, int userId);
    }
}
