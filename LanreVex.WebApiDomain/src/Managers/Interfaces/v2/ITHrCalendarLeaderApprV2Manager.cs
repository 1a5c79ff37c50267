/*
 * Provides one read of CalendarLeaderApproveQuery items built from a CalendarApproveRequest and
 * scoped by a separate workerId string.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models.WorkHours.v2;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ITHrCalendarLeaderApprV2Manager
    {
        IEnumerable<CalendarLeaderApproveQuery> GetCalendarApproveRequests(CalendarApproveRequest request, string workerId);
    }
}
