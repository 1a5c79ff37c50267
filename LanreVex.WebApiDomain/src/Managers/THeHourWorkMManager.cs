/*
 * Manages work-hour plan headers. A SQL resource script lists them for a grid, lookups read single
 * rows or codes, Save inserts or edits a header, and Delete removes a header together with its
 * THrSetHourWork detail rows. When an existing header's code changes, a stored procedure runs
 * before the entity is edited. The IsUsed checks report whether employees or calendar settings
 * still reference a code. Add, Update and Remove only stage changes on the context; nothing in
 * this class saves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeHourWorkMManager : BaseManager<THeSetHourWorkM>, ITHeHourWorkMManager
    {
        public THeHourWorkMManager(PantheonDbContext context)
            : base(context)
        {
        }

        public PagedResult<TaHourWorkMShort> GetPagedResult(TaHourWorkMRequest request)
        {
            // The script runs with the request's five shift-type values as parameters. Rows with
            // no code are dropped. A non-empty keyword matches a code prefix, or text inside
            // either Et field or the shift type.
            var resourceContent = SqlResourceHelper.GetResourceContent("TimeAttendance.GetWorkHoursM");
            
            var workHoursM = SpCall.WithContext(Context)
                .WithSql(resourceContent)
                .WithParameter("ShiftType1", request.ShiftType1)
                .WithParameter("ShiftType2", request.ShiftType2)
                .WithParameter("ShiftType3", request.ShiftType3)
                .WithParameter("ShiftType4", request.ShiftType4)
                .WithParameter("ShiftType5", request.ShiftType5)
                .ExecuteScript<THeSetHourWorkMQuery>()
                .Where(q => q.AcCode != null && q.AcCode != "")
                .Where(q => string.IsNullOrEmpty(request.Keywords) ||
                            (q.AcCode.StartsWith(request.Keywords) ||
                             q.AcEtBefore.Contains(request.Keywords) ||
                             q.AcEtAfter.Contains(request.Keywords) ||
                             q.ShiftType.Contains(request.Keywords)));

            var workHours = workHoursM.ToResponseModels();

            // No paging is applied here: Items holds every matching row and TotalItems their
            // count.
            return new PagedResult<TaHourWorkMShort>
            {
                Items = workHours.ToList(),
                TotalItems = workHours.Count()
            };
        }

        public TaHourWorkM GetByAcCode(string acCode)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AcCode == acCode);
            // Returns null rather than throwing when no header has this code.
            if (entity == null)
            {
                return null;
            }

            return entity.ToResponseModel();
        }

        public THeSetHourWorkM GetByAnQid(int anQid)
        {
            return DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
        }

        public IEnumerable<LookupItemResponse> GetCodes(string search)
        {
            // An empty or null search returns every code. The code serves as both the value and
            // the display text of each lookup item.
            return DbEntitySet
                .Where(q => string.IsNullOrEmpty(search) || q.AcCode.StartsWith(search))
                .Select(q => new LookupItemResponse(q.AcCode, q.AcCode))
                .ToList();
        }

        public THeSetHourWorkM Save(TaHourWorkM model, int userId)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);
            var isNew = false;

            // A new header replaces null Et texts with empty strings and fills both the insert and
            // change audit fields with the same user and time.
            if (entity == null)
            {
                isNew = true;
                entity = new THeSetHourWorkM
                {
                    AcCode = model.AcCode,
                    AcShiftType = model.ShiftType,
                    AcEtBefore = model.EtBefore != null ? model.EtBefore : string.Empty,
                    AcEtAfter = model.EtAfter != null ? model.EtAfter : string.Empty,
                    AcEtTypeAft = model.AcEtTypeAft != null ? model.AcEtTypeAft : string.Empty,
                    AcEtTypeBef = model.AcEtTypeBef != null ? model.AcEtTypeBef : string.Empty,
                    AdTimeIns = DateTime.Now,
                    AdTimeChg = DateTime.Now,
                    AnUserIns = userId,
                    AnUserChg = userId
                };
            }

            if (isNew)
            {
                DbEntitySet.Add(entity);
            }
            else
            {
                // A rename calls PHR_SETHOURWORKM_01 with the old and new code, then reloads the
                // row by AnQid, so the edits below apply to the entity as it stands after the
                // procedure ran.
                if (model.AcCode != entity.AcCode)
                {
                    SpCall
                        .WithContext(Context)
                        .WithSql("PHR_SETHOURWORKM_01 @OldCode, @NewCode")
                        .WithParameter("OldCode", entity.AcCode)
                        .WithParameter("NewCode", model.AcCode)
                        .ExecuteCommand();

                    entity = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);
                }
                // Edits copy the code, shift type and both Et texts as given, including nulls; the
                // Et type fields are set only on insert.
                entity.AcCode = model.AcCode;
                entity.AcShiftType = model.ShiftType;
                entity.AcEtBefore = model.EtBefore;
                entity.AcEtAfter = model.EtAfter;

                entity.AdTimeChg = DateTime.Now;
                entity.AnUserChg = userId;

                DbEntitySet.Update(entity);
            }

            return entity;
        }

        public void Delete(int anQid)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
            if (entity is not null)
            {
                var acCode = entity.AcCode;
                // Detail rows are matched by the header's code, so they are removed together with
                // the header. An unknown anQid does nothing.
                var details = Context.Set<THrSetHourWork>().Where(q => q.AcCode == acCode).ToList();
                if (details.Any())
                {
                    Context.Set<THrSetHourWork>().RemoveRange(details);
                }
                DbEntitySet.Remove(entity);
            }
        }

        public bool IsUsedByEmployees(string acCode)
        {
            return Context.Set<THrPrsn>().Any(q => q.AcWorkHourCode == acCode);
        }

        public bool IsUsedInSetCalendar(string acCode)
        {
            return Context.Set<TPaSetCalendar>().Any(q => q.AcHourWorkPlan == acCode);
        }
    }
}
