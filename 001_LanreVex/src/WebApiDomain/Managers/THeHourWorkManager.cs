/*
 * Manages hour work rows, each tied to a code and a delay day count and holding a begin and an end
 * value. GetItems and Delete select rows by code, and Delete also matches the delay days.
 * CheckOverlap and Save take the same save model: the first tells whether another row with that
 * code and delay has an intersecting range, and the second updates or inserts the row. GetLookups
 * returns distinct code and shift type pairs.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeHourWorkManager : BaseManager<THrSetHourWork>, ITHeHourWorkManager
    {
        /// <summary>
        /// Shift type given to every row that Save creates.
        /// </summary>
        public const string DefaultShiftType = "1";
        public const string DefaultEtType = "6";

        public THeHourWorkManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TaHourWork> GetItems(string acCode)
        {
            return DbEntitySet
                .Where(q => q.AcCode == acCode).ToResponseModels();
        }

        public void Delete(string acCode, int delayDays)
        {
            var existingEntities = DbEntitySet.Where(q => q.AcCode == acCode && q.AnDelayDays == delayDays).ToList();
            // When no row matches there is nothing to remove, so the method returns without
            // touching the set.
            if (existingEntities.IsNullOrEmpty())
            {
                return;
            }

            DbEntitySet.RemoveRange(existingEntities);
        }

        public bool CheckOverlap(TaHourWorkSave model)
        {
            // Two ranges overlap when each starts before the other ends. With a stored row of
            // 100–200, a model of 150–250 overlaps, while 200–300 does not because 200 > 200 is
            // false. The row with the model's own AnQid is skipped, so an edited row never
            // conflicts with itself.
            var overlap = DbEntitySet
                .FirstOrDefault(q => q.AcCode == model.AcCode 
                                     && q.AnDelayDays == model.DelayDays 
                                     && q.AnEnd > model.Begin
                                     && q.AnBegin < model.End
                                     && q.AnQid != model.AnQid);

            return overlap != null;
        }

        /// <summary>
        /// Updates the row with the same id, code and delay day, whatever its stored range; any
        /// other case adds a new row.
        /// </summary>
        public void Save(TaHourWorkSave model, string etType, int userId)
        {


            bool isNew = false;
            THrSetHourWork workHour = DbEntitySet.FirstOrDefault(q => q.AcCode == model.AcCode && q.AnDelayDays == model.DelayDays 
                                                                && q.AnQid == model.AnQid);
            if (workHour == null)
            {
                isNew = true;
                // A new row gets the next AnNo within its code. If 3 is the highest existing
                // number, the new row gets 4; a code with no rows starts at 1.
                int last = DbEntitySet.Where(q => q.AcCode == model.AcCode)
                    .OrderByDescending(q => q.AnNo)
                    .FirstOrDefault()?.AnNo ?? 0;
                last++;
                workHour = new THrSetHourWork
                {
                    AcCode = model.AcCode,
                    AnNo = last,
                    AdTimeIns = DateTime.Now,
                    AnUserIns = userId,
                    AnDelayDays = model.DelayDays,
                    AcShiftType = DefaultShiftType,
                    AcEtBefore = string.Empty,
                    AcEtAfter = string.Empty,
                    AcDept = string.Empty
                };
            }


            // The model's shift type is stored in AcEt, while AcShiftType keeps the default it was
            // given when the row was created.
            workHour.AcEt = model.ShiftType;
            workHour.AnBegin = model.Begin;
            workHour.AnEnd = model.End;
            workHour.AdTimeChg = DateTime.Now;
            workHour.AnUserChg = userId;
            workHour.AcEtType = etType;

            if (isNew)
            {
                DbEntitySet.Add(workHour);    
            }
            else
            {
                DbEntitySet.Update(workHour);    
            }
            
        }

        public IEnumerable<LookupItemResponse> GetLookups()
        {
            // Distinct is applied to the projected code and shift type pairs, so many rows sharing
            // one pair produce a single lookup item.
            return DbEntitySet.Select(q => new LookupItemResponse(q.AcCode, q.AcShiftType)).Distinct().ToList();
        }
    }   
}
