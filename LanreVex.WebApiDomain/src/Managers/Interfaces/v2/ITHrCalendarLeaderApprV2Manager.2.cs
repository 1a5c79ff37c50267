/*
 * Returns CalendarLeaderApproveQuery results for a CalendarApproveRequest, with the workerId
 * string passed separately from the request.
 */
using LanreVex.WebApiDomain.Models.WorkHours.v2;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ITHrCalendarLeaderApprV2Manager
    {
        IEnumerable<CalendarLeaderApproveQuery> GetCalendarApproveRequests(CalendarApproveRequest request, string workerId);
    }
}
