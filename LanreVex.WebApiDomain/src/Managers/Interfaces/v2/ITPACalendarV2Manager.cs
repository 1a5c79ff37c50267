/*
 * Provides one read of TimeAttendance items built from a TimeRecordFilterRequest, a worker string
 * and a userId.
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
