/*
 * Contract for THrCalendarEntryTypeGroups rows: list by group, save from a CalendarEntryTypeGroup,
 * add an entry type to a group, change an entry's type by anQId, and delete reporting a bool.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHrCalendarEntryTypeGroupsManager
{
    IEnumerable<THrCalendarEntryTypeGroups> GetEntryTypeGroups(string group);
    void Save(CalendarEntryTypeGroup model, int userId);
    bool Delete(int anQid);
    THrCalendarEntryTypeGroups Add(string acEntryType, string acGroup, int userId);
    THrCalendarEntryTypeGroups Update(int anQId, string newAcEntryType, int userId);
}
