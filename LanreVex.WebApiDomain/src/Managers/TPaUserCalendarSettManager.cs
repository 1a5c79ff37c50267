/*
 * Stores each user's calendar entry-type buttons, one row per user and type id, each with a list
 * position and a visibility flag. GetCalendarSettingsByUserId returns a deferred query of one
 * user's rows. SaveOrder writes positions and visibility from a submitted list, updating or adding
 * rows that stay pending until the context is saved.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaUserCalendarSettManager : BaseManager<TPaUserCalendarSett>, ITPaUserCalendarSettManager
    {
        public TPaUserCalendarSettManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TPaUserCalendarSett> GetCalendarSettingsByUserId(int userId)
        {
            return DbEntitySet.Where(s => s.AnUserId == userId);
        }

        public void SaveOrder(CalendarEntryTypeButtonList model, int userId)
        {
            // The position in the submitted list becomes the order, so the first button gets 0 and
            // the second 1; Show true is stored as "T", false as "F".
            foreach (var button in model.Buttons.Select((x, i) => new { Value = x, Index = i }))
            {
                var existing = DbEntitySet.FirstOrDefault(q => q.AnTypeId == button.Value.Id && q.AnUserId == userId);
                if (existing != null)
                {
                    // An existing row keeps its insert stamps; only order, visibility and the
                    // change user and time are overwritten.
                    existing.AnOrder = button.Index;
                    existing.AcShow = button.Value.Show ? "T" : "F";
                    existing.ANUSERCHG = userId;
                    existing.ADTIMECHG = DateTime.Now;
                    DbEntitySet.Update(existing);
                    continue;
                }
                var item = new TPaUserCalendarSett
                {
                    AnTypeId = button.Value.Id,
                    AnOrder = button.Index,
                    AcShow = button.Value.Show ? "T" : "F",
                    AnUserId = userId,

                    ANUSERINS = userId,
                    ADTIMEINS = DateTime.Now,

                    ANUSERCHG = userId,
                    ADTIMECHG = DateTime.Now
                };
                DbEntitySet.Add(item);
            }
        }
    }
}
