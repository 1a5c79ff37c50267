/*
 * Contract for TPaUserCalendarSett: queryable settings per user, and saving a user's
 * CalendarEntryTypeButtonList order.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaUserCalendarSettManager
    {
        IQueryable<TPaUserCalendarSett> GetCalendarSettingsByUserId(int userId);
        void SaveOrder(CalendarEntryTypeButtonList model, int userId);
    }
}
