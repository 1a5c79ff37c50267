/*
 * Manages exceptions that link a calendar entry type to a combination of four flags: holiday,
 * night work, Saturday and Sunday. Reads go through the VHrSetWorkEntryTypeForException view.
 * Writes build THrSetWorkEntryTypeForException entities in the context without saving them.
 * CheckIfCombinationAlredyExists lets a caller find out, before Save, whether another calendar
 * entry type already uses the same flags.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApi.Contracts;
using System.Linq;
using System.Collections.Generic;
using LanreVex.WebApiDomain.Extensions.Entities;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetWorkEntryTypeForExceptionManager : BaseManager<THrSetWorkEntryTypeForException>, ITHrSetWorkEntryTypeForExceptionManager
    {
        public THrSetWorkEntryTypeForExceptionManager(PantheonDbContext context) : base(context)
        { }

        /// <summary>
        /// Returns an unexecuted query, so callers can add filters before it runs against the
        /// database.
        /// </summary>
        public IQueryable<VHrSetWorkEntryTypeForException> Get()
        {
            return Context.VHrSetWorkEntryTypeForException;
        }

        /// <summary>
        /// Returns true even when no row has anQid.
        /// </summary>
        public bool Delete(int anQid)
        {
            var rec = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
            if (rec == null)
                return true;

            DbEntitySet.Remove(rec);

            return true;
        }

        /// <summary>
        /// The calendar entry type is found by the model's AcSetOf, and the first match is used. If
        /// nothing matches, the method returns silently and stores nothing.
        /// </summary>
        public void Save(VHrSetWorkEntryTypeForException model, int userId)
        {
            var setcalendarEntryTypeQid = Context.ThrSetCalendarEntryTypes.Where(c => c.AcSetOf == model.AcSetOf)
                .FirstOrDefault()?.AnQid;

            if (!setcalendarEntryTypeQid.HasValue) return;

            var newRec = new THrSetWorkEntryTypeForException
            {
                AnSetCalendarEntryTypeQid = setcalendarEntryTypeQid.Value,
                AbHoliday = model.AbHoliday,
                AbNightWork = model.AbNightWork,
                AbSaturday = model.AbSaturday,
                AbSunday = model.AbSunday
            };

            // On update, the entity is built fresh instead of loaded. Update therefore marks every
            // mapped column as changed and writes all of them from the values set here.
            if (model.AnQid > 0)
            {
                newRec.AnQid = model.AnQid;
                DbEntitySet.Update(newRec);
            }
            else
            {
                DbEntitySet.Add(newRec);
            }
        }
        /// <summary>
        /// Returns the AcName of the first view row whose four flags equal the model's but which
        /// belongs to a different calendar entry type, or null when no such row exists. Rows of the
        /// same entry type are ignored, so re-saving one's own combination does not count as a
        /// clash.
        /// </summary>
        public string CheckIfCombinationAlredyExists(VHrSetWorkEntryTypeForException model)
        {
            return Context.VHrSetWorkEntryTypeForException.Where(e => e.AbHoliday == model.AbHoliday
                && e.AbNightWork == model.AbNightWork && e.AbSaturday == model.AbSaturday && e.AbSunday == model.AbSunday
                && e.AnSetCalendarEntryTypeQid != model.AnSetCalendarEntryTypeQid)
                ?.FirstOrDefault()?.AcName;
        }
    }
}
