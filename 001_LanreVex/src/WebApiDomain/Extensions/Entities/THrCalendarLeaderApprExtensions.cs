/*
 * Turns leader-approval calendar query rows into CalendarApprove response objects, one object per
 * row. The method works on IQueryable and uses only member assignments, so the result stays a
 * composable query that the caller can still filter, sort or page before it runs.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THrCalendarLeaderApprExtensions
    {
        public static IQueryable<CalendarApprove> ToResponseModels(this IQueryable<CalendarLeaderApprQuery> items)
        {
            // Column names are renamed only. For example, acType becomes TypeOfRequest,
            // acNoteLeader becomes LeaderComment and adClaimTime becomes RequestDateTime, with no
            // values converted.
            return items.Select(q => new CalendarApprove
            {
                AnQId = q.anQId,
                Worker = q.acWorker,
                Leader = q.acLeader,
                TypeOfRequest = q.acType,
                AbsenceType = q.AbsenceTypeName,
                DateTimeFrom = q.adDateStart,
                DateTimeTo = q.adDateEnd,
                WorkerComment = q.acNote,
                LeaderComment = q.acNoteLeader,
                Status = q.acStatus,
                RequestDateTime = q.adClaimTime
            });
        }
    }
}
