/*
 * Handles leader approval requests for calendar entries. GetPagedResult runs an embedded SQL
 * resource and keeps one worker's rows. It filters them by keyword, request type, status and
 * absence types, then sorts and pages the result. Save adds a new request with status "V".
 * GetConfirmationStatusNumber counts a worker's "V" rows that have an absence type, and
 * GetOpenTasks lists "O" rows whose end has not yet passed.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrCalendarLeaderApprManager : BaseManager<THrCalendarLeaderAppr>, ITHrCalendarLeaderApprManager
    {
        public THrCalendarLeaderApprManager(PantheonDbContext context) : base(context)
        {
        }

        public PagedResult<CalendarApprove> GetPagedResult(CalendarApproveRequest request, string workerId)
        {

            // Start and end dates are formatted with this pattern so that keywords can be matched
            // against their text.
            string dateFormat = request.DateFormat ?? DefaultDateFormat;

            string query = SqlResourceHelper.GetResourceContent("TimeAttendance.GetCalendarLeaderApproves");

            // With no sort column, the request is changed in place to sort by RequestDateTime,
            // newest first.
            if (string.IsNullOrEmpty(request.SortColumn))
            {
                request.SortColumn = "RequestDateTime";
                request.SortOrder = PagingExtensions.SortOrderDesc;
            }

            var approves = SpCall
                .WithContext(Context)
                .WithSql(query)
                .ExecuteScript<CalendarLeaderApprQuery>().Where(q => q.acWorker == workerId)
                .Where(q =>
                    (string.IsNullOrEmpty(request.Keywords)
                     || (q.acType != null && q.acType.ToLower().Contains(request.Keywords.ToLower()))
                     || (q.acType2 != null && q.acType2.ToLower().Contains(request.Keywords.ToLower()))
                     || (q.AbsenceTypeName != null && q.AbsenceTypeName.ToLower().Contains(request.Keywords.ToLower()))
                     || (q.acNote != null && q.acNote.ToLower().Contains(request.Keywords.ToLower()))
                     || (q.acNoteLeader != null && q.acNoteLeader.ToLower().Contains(request.Keywords.ToLower()))
                     || (q.adDateStart != null && q.adDateStart.Value.ToString(dateFormat).Contains(request.Keywords))
                     || (q.adDateEnd != null && q.adDateEnd.Value.ToString(dateFormat).Contains(request.Keywords))
                    )
                    && (string.IsNullOrEmpty(request.RequestType) || q.acType == request.RequestType) 
                    && (string.IsNullOrEmpty(request.Status) || q.acStatus == request.Status)
                    && (request.AbsenceTypes==null || request.AbsenceTypes.Contains(q.acType2))
                ).ToResponseModels();
            return new PagedResult<CalendarApprove>
            {
                TotalItems = approves.Count(),
                Items = approves.Filter(request).Sort(request).Paginate(request)
            };
        }

        public THrCalendarLeaderAppr Save(CalendarApprove model, TimePlannedQuery plannedTime, int userId)
        {
            // For request type "0", the requested days keep their dates but take their time of day
            // from the planned start and end, using hour and minute only. A From value at midnight
            // with a planned start of 07:30 becomes that date at 07:30.
            if (model.TypeOfRequest == "0")
            {
                TimeSpan start = new TimeSpan(plannedTime.AdDateStart.Hour, plannedTime.AdDateStart.Minute, 0);
                TimeSpan end = new TimeSpan(plannedTime.AdDateEnd.Hour, plannedTime.AdDateEnd.Minute, 0);
                model.DateTimeFrom = model.DateTimeFrom.Value.Date + start;
                model.DateTimeTo = model.DateTimeTo.Value.Date + end;
            }
            
            // A new entity is built on every call and no existing row is looked up. Its status "V"
            // is the one GetConfirmationStatusNumber counts.
            THrCalendarLeaderAppr approv = new THrCalendarLeaderAppr
            {
                acWorker = model.Worker,
                acLeader = model.Leader,
                acType = model.TypeOfRequest,
                acType2 = model.AbsenceType,
                acStatus = "V",
                adDateStart = model.DateTimeFrom,
                adDateEnd = model.DateTimeTo,
                acNote = model.WorkerComment,
                adTimeIns = DateTime.Now,
                adTimeChg = DateTime.Now,
                anUserIns = userId,
                anUserChg = userId,
                adClaimTime = DateTime.Now
            };

            DbEntitySet.Add(approv);
            return approv;
        }

        public CalendarApproveStatusNumber GetConfirmationStatusNumber(string worker)
        {
            var inProgress = DbEntitySet.Where(x => x.acWorker == worker && x.acType2 != null && x.acStatus=="V").Count();
            return new CalendarApproveStatusNumber { InProgress = inProgress };
        }

        public IQueryable<THrCalendarLeaderAppr> GetOpenTasks(List<string> workers=null)
        {
            // A null worker list applies no worker filter, and the results are ordered by end
            // date, earliest first.
            return DbEntitySet.Where(x => x.acStatus == "O"
                                          && x.adDateEnd >= DateTime.Now &&
                                          (workers == null || workers.Any(y => x.acWorker == y))).OrderBy(x => x.adDateEnd);
        }

    }
}
