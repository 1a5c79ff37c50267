/*
 * Contract for THrCalendarEntryTypeGroups: list the entries of a group, save a
 * CalendarEntryTypeGroup under a user id, and delete by AnQid with a bool result.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrCalendarEntryTypeGroupsManager
    {
        IEnumerable<THrCalendarEntryTypeGroups> GetEntryTypeGroups(string group);
        void Save(CalendarEntryTypeGroup model, int userId);
        bool Delete(int anQid);
    }
}
