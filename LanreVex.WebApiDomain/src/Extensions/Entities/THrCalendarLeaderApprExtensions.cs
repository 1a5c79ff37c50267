/*
 * Maps leader-approval query items to CalendarApprove models; the mapping runs in memory, and
 * AsQueryable only wraps the resulting sequence.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THrCalendarLeaderApprExtensions
    {
        public static IQueryable<CalendarApprove> ToResponseModels(this IEnumerable<CalendarLeaderApprQuery> items)
        {
            // OvertimeReason is null for a null or empty AcOvertimeReason and is otherwise
            // int.Parse of it, so "3" gives 3. A non-numeric value throws FormatException when the
            // sequence is enumerated, not when this method returns.
            return items
                .Select(q => new CalendarApprove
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

                    RequestDateTime = q.adClaimTime,

                    OvertimeReason = string.IsNullOrEmpty(q.AcOvertimeReason) ? null : int.Parse(q.AcOvertimeReason)
                })
                .AsQueryable();
        }
    }
}
