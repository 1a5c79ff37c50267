/*
 * Declares calendar entry type management: entities, models and lookups filtered by a type string,
 * saving an entry type or its order for a user, deleting by id, and absence lookups.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetCalendarEntryTypeManager
    {
        string GetEtType(string acSetOf);
        IEnumerable<THrSetCalendarEntryType> GetEntryTypes(string type);
        IEnumerable<CalendarEntryType> GetEntryTypeModels(string type);
        IEnumerable<LookupItemResponse> GetLookups(string type);
        void Save(CalendarEntryTypeSave model, int userId);
        bool Delete(int anQid);
        void SaveOrder(CalendarEntryOrder model, int userId);
        IEnumerable<LookupItemResponse> GetEntryAbsenceLookups();
    }
}
