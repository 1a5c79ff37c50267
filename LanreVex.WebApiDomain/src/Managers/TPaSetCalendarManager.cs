/*
 * Reads calendar rows and stages changes to them through the context's entity set. GetNames and
 * GetCalendars share one filter: a non-empty calendar code and type "K" or "R". They return a
 * comma-joined name string or SetWorkHourItem projections. GetCalendar looks up any row by id
 * without that filter. Delete and Save only mark rows for removal, insertion or update, and no
 * method here saves, so the caller must save the context for changes to reach the database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetCalendarManager : BaseManager<TPaSetCalendar>, ITPaSetCalendarManager
    {
        public TPaSetCalendarManager(PantheonDbContext context) : base(context)
        {
        }

        public string GetNames()
        {
            var calendars = DbEntitySet
                .Where(q => !string.IsNullOrEmpty(q.AcCalendarId))
                .Where(q => q.AcType == "K" || q.AcType == "R")
                .Select(q => q.AcName)
                .ToList();
            // With no matching rows the result is an empty string; for names "A" and "B" it is "A,
            // B".
            return string.Join(", ", calendars);
        }

        public IEnumerable<SetWorkHourItem> GetCalendars()
        {
            var calendars = DbEntitySet
                .Where(q => !string.IsNullOrEmpty(q.AcCalendarId))
                .Where(q => q.AcType == "K" || q.AcType == "R")
                .Select(q => new SetWorkHourItem
                {
                    AnQid = q.AnQid,
                    Code = q.AcCalendarId,
                    Name = q.AcName,
                    DepartmentId = q.AnDeptQid,
                    WorkPlan = q.AcHourWorkPlan,
                    DateBegin = q.AdDateBeginHourWork
                }).ToList();
            return calendars;
        }

        public SetWorkHourItem GetCalendar(int anQid)
        {
            // Unlike GetCalendars, no code or type filter applies here, so a row of any type is
            // returned by id, and null comes back when the id matches no row.
            var calendar = DbEntitySet
                 .Select(q => new SetWorkHourItem
                 {
                     AnQid = q.AnQid,
                     Code = q.AcCalendarId,
                     Name = q.AcName,
                     DepartmentId = q.AnDeptQid,
                     WorkPlan = q.AcHourWorkPlan,
                     DateBegin = q.AdDateBeginHourWork
                 })
                 .FirstOrDefault(q => q.AnQid == anQid);
            return calendar;
        }

        public void Delete(int anQid)
        {
            var existing = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
            // A missing id is a silent no-op rather than an error, and a found row is only marked
            // for removal until the context is saved.
            if (existing == null)
            {
                return;
            }
            DbEntitySet.Remove(existing);
        }

        /// <summary>
        /// Returns null when another row already uses the trimmed code, or when a positive id
        /// matches no existing row. On success, returns the tracked entity, which is not saved
        /// until the context is saved.
        /// </summary>
        public TPaSetCalendar Save(SetWorkHourItem model, int userId)
        {
            model.Code = model.Code?.Trim();
            // The code is trimmed before this check, so " X1 " clashes with a stored "X1"; the row
            // being edited is excluded from the check by its own id.
            var exists = DbEntitySet.FirstOrDefault(q => q.AnQid != model.AnQid && model.Code == q.AcCalendarId);
            if (exists != null)
            {
                return null;
            }

            // Only new rows get type "K" and the insert user and time; an existing row keeps its
            // type and original insert data.
            var currentItem = model.AnQid <= 0 ?
                new TPaSetCalendar
                {
                    AcType = "K",
                    AdTimeIns = DateTime.Now,
                    AnUserIns = userId
                } :
                DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);
            if (currentItem == null)
            {
                return null;
            }

            currentItem.AcCalendarId = model.Code?.Trim();
            currentItem.AcName = model.Name?.Trim();
            currentItem.AnDeptQid = model.DepartmentId;
            // A missing work plan is stored as an empty string rather than null.
            currentItem.AcHourWorkPlan = model.WorkPlan ?? string.Empty;
            currentItem.AdDateBeginHourWork = model.DateBegin;
            currentItem.AdTimeChg = DateTime.Now;
            currentItem.AnUserChg = userId;

            // A positive id means the row was loaded above and is updated; otherwise the newly
            // built entity is added.
            if (currentItem.AnQid > 0)
            {
                DbEntitySet.Update(currentItem);
            }
            else
            {
                DbEntitySet.Add(currentItem);
            }
            return currentItem;
        }
    }
}
