/*
 * Lists and creates leader approval requests for calendar entries. GetPagedResult runs a SQL
 * resource script, narrows it to one worker, and filters in memory by keyword, type, status and
 * absence types. It then passes the mapped rows to the shared Filter, Sort and Paginate
 * extensions. Save fits time-absence requests to planned hours and inserts them through the
 * pHR_CalendarLeaderApprIns stored procedure on the context's own connection. The remaining
 * queries count a worker's requests with status "V" and list open requests whose end date has not
 * passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using Microsoft.EntityFrameworkCore;
using System.Data;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrCalendarLeaderApprManager : BaseManager<THrCalendarLeaderAppr>,
        ITHrCalendarLeaderApprManager
    {
        public THrCalendarLeaderApprManager(PantheonDbContext context)
            : base(context)
        {
        }

        public PagedResult<CalendarApprove> GetPagedResult(CalendarApproveRequest request, string workerId)
        {
            // The date format is used only to turn start and end dates into searchable text.
            var dateFormat = request.DateFormat ?? DefaultDateFormat;
            var resourceContent = SqlResourceHelper.GetResourceContent("TimeAttendance.GetCalendarLeaderApproves");
            
            // With no sort column, the request is changed in place to sort by request time, newest
            // first.
            if (string.IsNullOrEmpty(request.SortColumn))
            {
                request.SortColumn = "RequestDateTime";
                request.SortOrder = PagingExtensions.SortOrderDesc;
            }
            
            // Everything after AsEnumerable runs in memory. Text fields are matched
            // case-insensitively, while dates are formatted with dateFormat and matched exactly as
            // typed.
            var leaderApprovals = SpCall.WithContext(Context)
                .WithSql(resourceContent)
                .ExecuteScript<CalendarLeaderApprQuery>()
                .Where(q => q.acWorker == workerId)
                .AsEnumerable()
                .Where(q => string.IsNullOrEmpty(request.Keywords) ||
                            (q.acType != null && q.acType.ToLower().Contains(request.Keywords.ToLower())) ||
                            (q.acType2 != null && q.acType2.ToLower().Contains(request.Keywords.ToLower())) || 
                            (q.AbsenceTypeName != null && q.AbsenceTypeName.ToLower().Contains(request.Keywords.ToLower())) ||
                            (q.acNote != null && q.acNote.ToLower().Contains(request.Keywords.ToLower())) ||
                            (q.acNoteLeader != null && q.acNoteLeader.ToLower().Contains(request.Keywords.ToLower())) ||
                            (q.adDateStart.HasValue && q.adDateStart.Value.ToString(dateFormat).Contains(request.Keywords) ||
                             q.adDateEnd.HasValue && q.adDateEnd.Value.ToString(dateFormat).Contains(request.Keywords))) 
                .Where(q => string.IsNullOrEmpty(request.RequestType) || q.acType == request.RequestType)
                .Where(q => string.IsNullOrEmpty(request.Status) || q.acStatus == request.Status)
                .Where(q => request.AbsenceTypes == null || request.AbsenceTypes.Contains(q.acType2))
                .ToResponseModels()
                .AsQueryable();

            // TotalItems is counted before Filter(request) runs, so it covers the rows that passed
            // the filters above but not that extension's filtering.
            return new PagedResult<CalendarApprove>
            {
                TotalItems = leaderApprovals.Count(),
                Items = leaderApprovals.Filter(request)
                    .Sort(request)
                    .Paginate(request)
            };
        }

        public THrCalendarLeaderAppr Save(CalendarApprove model, TimePlannedQuery plannedTime, int userId)
        {
            // For time absences, each date keeps its day but takes the hour and minute of the
            // planned start or end. A planned start of 07:30 turns DateTimeFrom into that same day
            // at 07:30, and a missing planned value gives 00:00. Both model dates must have values
            // here.
            if (model.TypeOfRequest == "0") // Only for time absence
            {
                TimeSpan dateTimeFrom = new TimeSpan(plannedTime.AdDateStart?.Hour ?? 0, plannedTime.AdDateStart?.Minute ?? 0, 0);
                TimeSpan dateTimeTo = new TimeSpan(plannedTime.AdDateEnd?.Hour ?? 0, plannedTime.AdDateEnd?.Minute ?? 0, 0);
                
                model.DateTimeFrom = model.DateTimeFrom.Value.Date + dateTimeFrom;
                model.DateTimeTo = model.DateTimeTo.Value.Date + dateTimeTo;
            }

            return CallCalendarLeaderApprInsert(model, userId);
        }

        public THrCalendarLeaderAppr CallCalendarLeaderApprInsert(CalendarApprove model, int userId)
        {
            try
            {
                // The command uses the connection behind the EF context and opens it only if it is
                // not already open.
                using (var command = Context.Database.GetDbConnection().CreateCommand())
                {
                    command.CommandText = "pHR_CalendarLeaderApprIns";
                    command.CommandType = System.Data.CommandType.StoredProcedure;

                    // Null text values are sent as empty strings, and null dates as DBNull.
                    command.Parameters.Add(new SqlParameter("@cWorker", model.Worker ?? string.Empty));
                    command.Parameters.Add(new SqlParameter("@cLeader", model.Leader ?? string.Empty));
                    command.Parameters.Add(new SqlParameter("@cType", model.TypeOfRequest?.ToString() ?? string.Empty));
                    command.Parameters.Add(new SqlParameter("@cType2", model.AbsenceType ?? string.Empty));
                    command.Parameters.Add(new SqlParameter("@dDateStart", model.DateTimeFrom ?? (object)DBNull.Value));
                    command.Parameters.Add(new SqlParameter("@dDateEnd", model.DateTimeTo ?? (object)DBNull.Value));
                    command.Parameters.Add(new SqlParameter("@cNote", model.WorkerComment ?? string.Empty));
                    command.Parameters.Add(new SqlParameter("@cLocation", model.Location ?? string.Empty));
                    command.Parameters.Add(new SqlParameter("@cLocationAddress", model.Address ?? string.Empty));
                    var outputIdParam = new SqlParameter("@nApprovalQId", System.Data.SqlDbType.Int)
                    {
                        Direction = System.Data.ParameterDirection.Output
                    };
                    command.Parameters.Add(outputIdParam);
                    if (command.Connection.State != System.Data.ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }
                    command.ExecuteNonQuery();
                    // The new key comes back through the output parameter, or 0 when the procedure
                    // leaves it null. The returned entity is built from the model with status "V"
                    // and current times; it is not read back from the database.
                    int id = outputIdParam.Value != DBNull.Value ? (int)outputIdParam.Value : 0;
                    return new THrCalendarLeaderAppr
                    {
                        anQId = id,
                        acWorker = model.Worker,
                        acLeader = model.Leader,
                        acType = model.TypeOfRequest,
                        acType2 = model.AbsenceType,
                        acStatus = "V",
                        adDateStart = model.DateTimeFrom,
                        adDateEnd = model.DateTimeTo,
                        acNote = model.WorkerComment,
                        acLocation = model.Location,
                        acAddress = model.Address,
                        adTimeIns = DateTime.Now,
                        adTimeChg = DateTime.Now,
                        anUserIns = userId,
                        anUserChg = userId,
                        adClaimTime = DateTime.Now
                    };
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public WebApi.Contracts.WorkHours.CalendarApproveStatusNumber GetConfirmationStatusNumber(string worker)
        {
            // Counts the worker's requests that have an absence type and status "V".
            var spr = DbEntitySet.Where(x => x.acWorker == worker && x.acType2 != null && x.acStatus == "V").Count();
            var statusNumber = new WebApi.Contracts.WorkHours.CalendarApproveStatusNumber { InProgress = spr };
            return statusNumber;
        }

        public IQueryable<THrCalendarLeaderAppr> GetOpenTasks(List<string> workers = null)
        {
            // A null list includes every worker and an empty list includes none. The query stays
            // deferred and is ordered with the nearest end date first.
            return DbEntitySet.Where(x => x.acStatus == "O" && x.adDateEnd >= DateTime.Now && (workers == null || workers.Any(y => x.acWorker == y))).OrderBy(x => x.adDateEnd);
        }
    }
}
