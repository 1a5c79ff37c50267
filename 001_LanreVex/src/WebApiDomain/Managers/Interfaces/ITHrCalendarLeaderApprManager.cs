/*
 * Calendar leader approval contract: paged listing per worker, saving, a confirmation status
 * number per worker, and open tasks for a list of workers.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrCalendarLeaderApprManager
    {
        PagedResult<CalendarApprove> GetPagedResult(CalendarApproveRequest request, string workerId);
        /// <summary>
        /// Save also takes a TimePlannedQuery and returns the stored entity.
        /// </summary>
        THrCalendarLeaderAppr Save(CalendarApprove model, TimePlannedQuery plannedTime, int userId);
        LanreVex.WebApi.Contracts.WorkHours.CalendarApproveStatusNumber GetConfirmationStatusNumber(string worker);
        IQueryable<THrCalendarLeaderAppr> GetOpenTasks(List<string> workers);
    }
}
