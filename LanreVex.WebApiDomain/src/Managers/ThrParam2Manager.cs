/*
 * Reads and edits ThrParam2 settings, treating the first row of the set as the one to change. Each
 * update method writes the given fields, stamps AnUserChg with the user id and AdTimeChg with the
 * local time, then marks the entity updated. None of the methods saves, so the caller must call
 * SaveChanges.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrParam2Manager : BaseManager<ThrParam2>, IThrParam2Manager
    {
        public ThrParam2Manager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<ThrParam2> Get()
        {
            return DbEntitySet;
        }

        /// <summary>
        /// Takes the first row with no ordering, or null when the table is empty.
        /// </summary>
        public ThrParam2 GetFirst()
        {
            return DbEntitySet.FirstOrDefault();
        }

        public void UpdateParam(ThrParam2 param, int userId)
        {
            // UpdateParam writes every column of the passed object, not only the audit fields.
            param.AnUserChg = userId;
            param.AdTimeChg = DateTime.Now;
            DbEntitySet.Update(param);
        }

        public void UpdateNightShiftSettings(string? acNightShift, DateTime? adNightWorkFrom,
            DateTime? adNightWorkTo, byte? anCalendarRefPeriod, string? acCalendarRefPeriodStart, int userId)
        {
            // With no row there is nothing to change, so the call returns without raising an error
            // or inserting a row.
            var param = DbEntitySet.FirstOrDefault();
            if (param == null) return;

            // Null arguments are written as null and clear the stored values.
            param.AcNightShift = acNightShift;
            param.AdNightWorkFrom = adNightWorkFrom;
            param.AdNightWorkTo = adNightWorkTo;
            param.AnCalendarRefPeriod = anCalendarRefPeriod;
            param.AcCalendarRefPeriodStart = acCalendarRefPeriodStart;
            param.AnUserChg = userId;
            param.AdTimeChg = DateTime.Now;
            DbEntitySet.Update(param);
        }

        public void UpdateNightShiftExcept(string? acNightShiftExcept, int userId)
        {
            // Follows the same load, change and stamp order as the night-shift settings, but
            // changes only AcNightShiftExcept.
            var param = DbEntitySet.FirstOrDefault();
            if (param == null) return;

            param.AcNightShiftExcept = acNightShiftExcept;
            param.AnUserChg = userId;
            param.AdTimeChg = DateTime.Now;
            DbEntitySet.Update(param);
        }

        public void UpdateNightEntryTypeExcept(string? acNightEntryTypeExcept, int userId)
        {
            var param = DbEntitySet.FirstOrDefault();
            // Returns silently when the table is empty; otherwise only AcNightEntryTypeExcept and
            // the audit fields change.
            if (param == null) return;

            param.AcNightEntryTypeExcept = acNightEntryTypeExcept;
            param.AnUserChg = userId;
            param.AdTimeChg = DateTime.Now;
            DbEntitySet.Update(param);
        }
    }
}
