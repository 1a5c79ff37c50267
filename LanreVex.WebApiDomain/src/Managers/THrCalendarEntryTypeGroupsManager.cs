/*
 * Stores calendar entry types under named groups, together with lunch, pause and time-account
 * limits. Save takes those limits as time strings, stores them as whole minutes, and inserts or
 * updates by AnQid. Add and Update are narrower writes that set only the entry type and audit
 * fields. Changes are staged on the context and not saved here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrCalendarEntryTypeGroupsManager : BaseManager<THrCalendarEntryTypeGroups>,
        ITHrCalendarEntryTypeGroupsManager
    {
        public THrCalendarEntryTypeGroupsManager(PantheonDbContext context)
            : base(context)
        {
        }

        public IEnumerable<THrCalendarEntryTypeGroups> GetEntryTypeGroups(string group)
        {
            // Rows without a group are never returned. An empty group argument returns all grouped
            // rows, ordered by AnQid.
            return DbEntitySet.Where(q => !string.IsNullOrEmpty(q.AcGroup) && (string.IsNullOrEmpty(group) || q.AcGroup == group)).OrderBy(o => o.AnQid).ToList();
        }

        public bool Delete(int anQid)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
            // Returns true in both cases, whether the id is missing or the row is removed.
            if (entity == null)
            {
                return true;
            }

            DbEntitySet.Remove(entity);
            
            return true;
        }

        public void Save(CalendarEntryTypeGroup model, int userId)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);

            // The group is set only when the row is created; saving an existing row keeps its
            // group.
            if (entity == null)
            {
                entity = new THrCalendarEntryTypeGroups()
                {
                    AcGroup = model.Group,
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now
                };


            }

            entity.AcEntryType = model.EntryType;

            // Each limit is parsed with TimeSpan.TryParse and cast to whole minutes: "01:30" gives
            // 90 and "1.02:00" gives 1560. A null or unparsable string leaves the zero TimeSpan
            // and stores 0. Seconds are truncated, so "00:00:45" also stores 0.
            TimeSpan lunchAfterStart;
            TimeSpan.TryParse(model.LunchAfterStart, out lunchAfterStart);
            entity.AnLunchAfterStart = (int)lunchAfterStart.TotalMinutes;

            TimeSpan lunchBefore;
            TimeSpan.TryParse(model.LunchBefore, out lunchBefore);
            entity.AnLunchBefore = (int)lunchBefore.TotalMinutes;

            TimeSpan maxTimeAcc;
            TimeSpan.TryParse(model.MaxTimeAccount, out maxTimeAcc);
            entity.AnMaxTimeAccount = (int)maxTimeAcc.TotalMinutes;

            TimeSpan pauseDuration;
            TimeSpan.TryParse(model.PauseDuration, out pauseDuration);
            entity.AnPauseDuration = (int)pauseDuration.TotalMinutes;

            TimeSpan pauseMaxDurationDay;
            TimeSpan.TryParse(model.PauseMaxDurationDay, out pauseMaxDurationDay);
            entity.AnPauseMaxDurationDay = (int)pauseMaxDurationDay.TotalMinutes;

            entity.AnMaxPauses = model.MaxPauses;

            entity.AnUserChg = userId;
            entity.AdTimeChg = DateTime.Now;

            // A freshly created entity has no positive AnQid yet, which selects Add; a loaded row
            // has a positive key and is updated.
            if (entity.AnQid > 0)
            {
                DbEntitySet.Update(entity);
            }
            else
            {
                DbEntitySet.Add(entity);
            }           
        }

        public THrCalendarEntryTypeGroups Add(string acEntryType, string acGroup, int userId)
        {
            var entity = new THrCalendarEntryTypeGroups
            {
                AcEntryType = acEntryType,
                AcGroup = (acGroup),
                AdTimeIns = DateTime.Now,
                AnUserIns = userId,
                AdTimeChg = DateTime.Now,
                AnUserChg = userId
            };

            DbEntitySet.Add(entity);
            
            return entity;
        }

        public THrCalendarEntryTypeGroups Update(int anQId, string newAcEntryType, int userId)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == anQId);
            if (entity == null)
            {
                return null;
            }

            entity.AcEntryType = newAcEntryType;
            entity.AdTimeChg = DateTime.Now;
            entity.AnUserChg = userId;
            

            DbEntitySet.Update(entity);

            return entity;
        }
    }
}
