using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHrCalendarLeaderApprManager
{
    /// <summary>
    /// Returns one page of leader approvals visible to the given worker code; paging and filtering
    /// come from the request.
    /// </summary>
    PagedResult<CalendarApprove> GetPagedResult(CalendarApproveRequest request, string workerId);
    /// <summary>
    /// Stores a leader approval built from the model, together with the planned time for the same
    /// span, stamped with the acting user.
    /// </summary>
    THrCalendarLeaderAppr Save(CalendarApprove model, TimePlannedQuery plannedTime, int userId);
    /// <summary>
    /// Get the status of open task for specified worker
    /// </summary>
    /// <param name="worker"></param>
    /// <returns>
    /// CalendarApproveStatusNumber.OpenTasks when THrCalendarLeaderAppr exists with
    /// status ('Z')Zatvorenbez Vyplaty and ('2')Zatvoreny
    ///
    /// CalendarApproveStatusNumber.Default when THrCalendarLeaderAppr exists with
    /// status ('5')Odoslany
    ///
    /// CalendarApproveStatusNumber.NoTasks when THrCalendarLeaderAppr does not exists with given worker
    /// or if exists with status ('4')Storno or ('N')NotFinished from NeslaUrobitPredpis
    /// </returns>

    CalendarApproveStatusNumber GetConfirmationStatusNumber(string worker);
    /// <summary>
    /// Returns a deferred query of the open approvals of the listed workers, so nothing runs until
    /// it is enumerated.
    /// </summary>
    IQueryable<THrCalendarLeaderAppr> GetOpenTasks(List<string> workers);
}
