/*
 * Manages hour-work setting rows keyed by a code, reading and writing them through the context's
 * entity set. GetItems and GetLookups read rows, Delete and Save stage removals, inserts and
 * updates, and CheckOverlap lets a caller test a time range against existing rows before saving.
 * None of these methods calls SaveChanges, so staged changes reach the database only when the
 * shared context is saved.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Extensions.Entities;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeHourWorkManager : BaseManager<THrSetHourWork>, ITHeHourWorkManager
    {
        public THeHourWorkManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TaHourWork> GetItems(string acCode)
        {
            // The query stays deferred: rows are filtered by code and projected through
            // ToResponseModels only when the caller enumerates it.
            return DbEntitySet.Where(q => q.AcCode == acCode).ToResponseModels();
        }

        public void Delete(string acCode, int delayDays)
        {
            // Removes every row that matches both code and delay days, not just one. With no
            // matches it returns without touching the set.
            var model = DbEntitySet.Where(q => q.AcCode == acCode && q.AnDelayDays == delayDays).ToList();

            if (model.IsNullOrEmpty())
            {
                return;
            }

            // RemoveRange only marks the rows as deleted in the context.
            DbEntitySet.RemoveRange(model);
        }

        public bool CheckOverlap(TaHourWorkSave model)
        {
            // Two ranges overlap when each begins before the other ends. Because the comparisons
            // are strict, ranges that only touch pass: an existing 8–12 and a new 12–16 give 12 >
            // 12 false, so there is no overlap. Rows with the same AnQid are skipped so an edit is
            // not flagged against itself.
            return DbEntitySet.FirstOrDefault(q => q.AcCode == model.AcCode
                                                   && q.AnDelayDays == model.DelayDays
                                                   && q.AnEnd > model.Begin
                                                   && q.AnBegin < model.End
                                                   && q.AnQid != model.AnQid
                                        ) != null;
        }

        public const string DefaultShiftType = "1";
        public const string DefaultEtType = "6";

        public void Save(TaHourWorkSave model, string etType, int userId)
        {
            bool isNewRec = false;

            // Updates an existing row with the same id on the same code; otherwise a new row is
            // created.
            var saveModel = DbEntitySet.FirstOrDefault(q => q.AcCode == model.AcCode
                                                            && q.AnQid == model.AnQid);

            if (saveModel == null)
            {
                isNewRec = true;

                // A new row's AnNo is one more than the highest AnNo under the same code. Existing
                // 1, 2 and 5 give 6, and a code with no rows gives 0 + 1 = 1.
                var no = DbEntitySet.Where(q => q.AcCode == model.AcCode)
                                    .OrderByDescending(q => q.AnNo)
                                    .FirstOrDefault()?
                                    .AnNo ?? 0;                                    
                no++;

                // The insert stamps (AdTimeIns, AnUserIns) and AnNo are set only here. The other
                // fields are set again below.
                saveModel = new THrSetHourWork()
                {
                    AcCode = model.AcCode,
                    AnNo = no,
                    AdTimeIns = DateTime.Now,
                    AnUserIns = userId,
                    AnDelayDays = model.DelayDays,
                    AcShiftType = model.ShiftType ?? DefaultShiftType,
                    AcEtBefore = model.EtBefore ?? string.Empty,
                    AcEtAfter = model.EtAfter ?? string.Empty,
                    AcDept = model.Dept ?? string.Empty,
                    AcEt = !string.IsNullOrEmpty(model.Et) ? model.Et : model.ShiftType,
                    AnBegin = model.Begin, 
                    AnEnd = model.End,
                    AcEtType = etType ?? DefaultEtType,
                    AcWorkShift = model.WorkShift,
                    AnUsagePrc = model.UsagePrc
                };
            }

            // These assignments apply to both new and existing rows, so a new row also receives
            // the change stamp. A null shift type falls back to DefaultShiftType, but an empty Et
            // falls back to the raw ShiftType, which may still be null.
            saveModel.AcShiftType = model.ShiftType ?? DefaultShiftType;
            saveModel.AnDelayDays = model.DelayDays;
            saveModel.AcEt = !string.IsNullOrEmpty(model.Et) ? model.Et : model.ShiftType;
            saveModel.AnBegin = model.Begin;
            saveModel.AnEnd = model.End;
            saveModel.AdTimeChg = DateTime.Now;
            saveModel.AnUserChg = userId;
            saveModel.AcEtType = etType ?? DefaultEtType;
            saveModel.AcWorkShift = model.WorkShift;
            saveModel.AnUsagePrc = model.UsagePrc;
            saveModel.AcEtBefore = model.EtBefore ?? string.Empty;
            saveModel.AcEtAfter = model.EtAfter ?? string.Empty;
            saveModel.AcDept = model.Dept ?? string.Empty;

            // A new entity must be added rather than updated, and the early return keeps Update
            // from running on it.
            if (isNewRec)
            {
                DbEntitySet.Add(saveModel);
                return;
            }

            DbEntitySet.Update(saveModel);
        }

        public IEnumerable<LookupItemResponse> GetLookups()
        {
            // Returns distinct code and shift-type pairs, materialised with ToList so the result
            // no longer depends on the query.
            return DbEntitySet.Select(q => new LookupItemResponse(q.AcCode, q.AcShiftType)).Distinct().ToList();
        }
    }
}
