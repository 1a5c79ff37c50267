/*
 * Keeps calendar entry type group rows. GetEntryTypeGroups lists rows that have a group,
 * optionally limited to one group, in id order. Delete removes a row by id. Save creates or
 * updates a row and turns the model's time texts into whole minutes before storing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrCalendarEntryTypeGroupsManager : BaseManager<THrCalendarEntryTypeGroups>, ITHrCalendarEntryTypeGroupsManager
    {
        public THrCalendarEntryTypeGroupsManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<THrCalendarEntryTypeGroups> GetEntryTypeGroups(string group)
        {
            // A null or empty group argument returns rows of every group, and rows with no group
            // are never returned.
            return DbEntitySet.Where(q => !string.IsNullOrEmpty(q.AcGroup) && (string.IsNullOrEmpty(group) ||q.AcGroup==group)).OrderBy(o => o.AnQid).ToList();
        }

        public bool Delete(int anQid)
        {
            THrCalendarEntryTypeGroups entry = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);

            if (entry == null)
            {
                // A missing row also yields true, so the result does not tell whether anything was
                // removed.
                return true;
            }

            DbEntitySet.Remove(entry);
            return true;
        }

        public void Save(CalendarEntryTypeGroup model, int userId)
        {
            THrCalendarEntryTypeGroups entry = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);

            if (entry == null)
            {
                entry = new THrCalendarEntryTypeGroups
                {
                    AcGroup = model.Group, //Assign for items, but not editable, users should delete entry type group
                    AnUserIns = userId,
                    AdTimeIns = System.DateTime.Now
                };
            }

            entry.AcEntryType = model.EntryType;
            // Each time text becomes whole minutes, so "01:30" gives 90. A text that fails to
            // parse, including null, leaves the span at zero, so 0 is stored rather than null.
            // Fractional minutes are cut off by the cast.
            TimeSpan.TryParse(model.LunchAfterStart, out var lunchSpan);
            entry.AnLunchAfterStart = (int?)lunchSpan.TotalMinutes;

            TimeSpan.TryParse(model.LunchBefore, out var lunchBeforeTime);
            entry.AnLunchBefore = (int?)lunchBeforeTime.TotalMinutes;

            TimeSpan.TryParse(model.MaxTimeAccount, out var maxTimeAccountTime);
            entry.AnMaxTimeAccount = (int?)maxTimeAccountTime.TotalMinutes;

            TimeSpan.TryParse(model.PauseDuration, out var pauseDurationTime);
            entry.AnPauseDuration = (int?)pauseDurationTime.TotalMinutes;

            TimeSpan.TryParse(model.PauseMaxDurationDay, out var pauseMaxDurationDayTime);
            entry.AnPauseMaxDurationDay = (int?)pauseMaxDurationDayTime.TotalMinutes;

            entry.AnMaxPauses = model.MaxPauses;
            entry.AnUserChg = userId;
            entry.AdTimeChg = System.DateTime.Now;

            // A newly built entity has no positive id yet, so it is added; a loaded entity is
            // updated.
            if (entry.AnQid > 0)
            {
                DbEntitySet.Update(entry);
            }
            else
            {
                DbEntitySet.Add(entry);      
            }
        }
    }
}
