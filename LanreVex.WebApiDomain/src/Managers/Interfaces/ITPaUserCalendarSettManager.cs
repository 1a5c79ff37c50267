/*
 * Reads TPaUserCalendarSett rows for one user as an IQueryable. SaveOrder writes a
 * CalendarEntryTypeButtonList for that user and returns nothing.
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
