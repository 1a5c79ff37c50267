/*
 * Keeps each user's calendar button settings. It returns a user's rows as a query and upserts
 * order and visibility from a submitted button list. Writes are staged on the set without
 * SaveChanges.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaUserCalendarSettManager : BaseManager<TPaUserCalendarSett>, ITPaUserCalendarSettManager
    {
        public TPaUserCalendarSettManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TPaUserCalendarSett> GetCalendarSettingsByUserId(int userId)
        {
            // The result stays a deferred query, so filters the caller adds are combined into the
            // same database query.
            return DbEntitySet.Where(s => s.AnUserId == userId);
        }

        public void SaveOrder(CalendarEntryTypeButtonList model, int userId)
        {
            // A row is matched by button type id together with user, and the button's list
            // position becomes AnOrder. Buttons missing from the list keep their stored rows
            // unchanged.
            foreach (var button in model.Buttons.Select((x, i) => new { Value = x, Index = i }))
            {
                var entry = DbEntitySet.FirstOrDefault(q =>
                    q.AnTypeId == button.Value.Id && q.AnUserId == userId);

                if (entry != null)
                {
                    entry.AnOrder = button.Index;
                    // Visibility is stored as "T" or "F".
                    entry.AcShow = button.Value.Show ? "T" : "F";
                    entry.ANUSERCHG = userId;
                    entry.ADTIMECHG = DateTime.Now;
                    DbEntitySet.Update(entry);
                }
                else
                {
                    // A new row gets the same user and time in both the insert and change audit
                    // fields.
                    entry = new TPaUserCalendarSett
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
                    DbEntitySet.Add(entry);
                }
            }
        }
    }
}
