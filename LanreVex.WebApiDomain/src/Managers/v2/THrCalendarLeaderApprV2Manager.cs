/*
 * Lists the leave and calendar requests of one worker, together with their approval data, for the
 * approval views. The single method builds one Entity Framework query that joins each request to
 * its approval view row, its leader's person record and optional lookup rows. Equality filters are
 * added to that query, and it is then projected. A case-insensitive keyword filter runs afterwards
 * in memory.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours.v2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class THrCalendarLeaderApprV2Manager : BaseManager<THrCalendarLeaderAppr>, ITHrCalendarLeaderApprV2Manager
    {

        public THrCalendarLeaderApprV2Manager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Matches rows on the worker id alone. Every other criterion comes from the request
        /// object, and any of those left empty or null is not applied.
        /// </summary>
        public IEnumerable<CalendarLeaderApproveQuery> GetCalendarApproveRequests(CalendarApproveRequest request, string workerId)
        {
            // The format is used only to turn start and end dates into text for the keyword match
            // below, so it changes which rows match but not what is returned.
            string dateFormat = request.DateFormat ?? DefaultDateFormat;
            // The text is lowercased once here so it can be compared with the lowercased fields.
            // If no keywords were sent it stays null, and the keyword filter is skipped.
            string keywords = request.Keywords?.ToLower();

            // The plain joins drop any request that has no matching approval view row or leader
            // person record. The GroupJoin and DefaultIfEmpty pairs are left joins that keep rows
            // without a match. A request with two surplus-hours detail rows appears twice.
            var query = base.DbEntitySet.Where(c => c.acWorker == workerId)
                        .Join(Context.VHrCalendarLeaderAppr, c => c.anQId, v => v.anQId, (c, v) => new { c, v })
                        .GroupJoin(Context.ThrSetCalendarEntryTypes,
                            combined => new { acType2 = combined.c.acType2, acType = combined.c.acType },
                            et => new { acType2 = et.AcSetOf, acType = et.AcType },
                            (combined, et) => new { combined.c, combined.v, et })
                        .SelectMany(x => x.et.DefaultIfEmpty(), (x, et) => new { x.c, x.v, et })
                        .GroupJoin(Context.VHrSetSlryEts, combined => combined.c.acType2, slr => slr.AcEt,
                            (combined, slr) => new { combined.c, combined.v, combined.et, slr })
                        .SelectMany(x => x.slr.DefaultIfEmpty(), (x, slr) => new { x.c, x.v, x.et, slr })
                        .Join(Context.THrPrsn, combined => combined.c.acLeader, p => p.AcWorker,
                            (combined, p) => new { combined.c, combined.v, combined.et, combined.slr, p })
                        .GroupJoin(Context.THrPrsnSurplusHoursDet, combined => (int?)combined.c.anQId, sh => sh.AnRequestQId,
                            (combined, sh) => new { combined.c, combined.v, combined.et, combined.slr, combined.p, sh })
                        .SelectMany(x => x.sh.DefaultIfEmpty(), (x, sh) => new { x.c, x.v, x.et, x.slr, x.p, sh });

            if (!string.IsNullOrEmpty(request.RequestType))
            {
                query = query.Where(x => x.c.acType == request.RequestType);
            }

            if (!string.IsNullOrEmpty(request.Status))
            {
                query = query.Where(x => x.c.acStatus == request.Status);
            }

            // An empty, non-null list still applies this filter and so returns no rows. A null
            // list skips the filter.
            if (request.AbsenceTypes != null)
            {
                query = query.Where(x => request.AbsenceTypes.Contains(x.c.acType2));
            }

            // AsEnumerable ends the database query here, so everything after this point runs in
            // memory on the fetched rows.
            var result = query.Select(x => new CalendarLeaderApproveQuery
            {
                AcPicture = x.p.AcPicture,
                AcSurname = x.p.AcSurname,
                AcName = x.p.AcName,
                AbsenceTypeName = x.v.acName,
                anQId = x.c.anQId,
                acWorker = x.c.acWorker,
                acLeader = x.c.acLeader,
                acType = x.c.acType,
                acType2 = x.c.acType2,
                adDateStart = x.c.adDateStart,
                adDateEnd = x.c.adDateEnd,
                acNote = x.c.acNote,
                acStatus = x.c.acStatus,
                adTimeIns = x.c.adTimeIns,
                anUserIns = x.c.anUserIns,
                adTimeChg = x.c.adTimeChg,
                anUserChg = x.c.anUserChg,
                acNoteLeader = x.c.acNoteLeader,
                adClaimTime = x.c.adClaimTime,
                AcOvertimeReason = x.sh != null ? x.sh.AcOvertimeReason : null
                
            }).AsEnumerable();

            // Returns a row if any of its text fields or formatted dates contains the keywords.
            // Dates are not lowercased, so a keyword can match only the text that the chosen
            // format actually produces.
            if (!string.IsNullOrEmpty(keywords))
            {
                result = result.Where(q => 
                    (!string.IsNullOrEmpty(q.acType) && q.acType.ToLower().Contains(keywords)) ||
                    (!string.IsNullOrEmpty(q.acType2) && q.acType2.ToLower().Contains(keywords)) ||
                    (!string.IsNullOrEmpty(q.AbsenceTypeName) && q.AbsenceTypeName.ToLower().Contains(keywords)) ||
                    (!string.IsNullOrEmpty(q.acNote) && q.acNote.ToLower().Contains(keywords)) ||
                    (!string.IsNullOrEmpty(q.acNoteLeader) && q.acNoteLeader.ToLower().Contains(keywords)) ||
                    (q.adDateStart.HasValue && q.adDateStart.Value.ToString(dateFormat).Contains(keywords)) ||
                    (q.adDateEnd.HasValue && q.adDateEnd.Value.ToString(dateFormat).Contains(keywords)));
            }

            // The sequence is lazy, so the database query and the keyword filter run each time the
            // caller enumerates it.
            return result;
        }
    }
}
