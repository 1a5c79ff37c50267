/*
 * Contract for TPASetCalendarEntryType settings by type: raw entities, CalendarEntryType models,
 * lookups, save, bool delete, order saving, absence lookups and filter dropdown data.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPASetCalendarEntryTypeManager
    {
        string GetEtType(string acSetOf);
        IEnumerable<TPASetCalendarEntryType> GetEntryTypes(string type);
        /// <summary>
        /// Same type filter as GetEntryTypes, but returns contract models instead of entities.
        /// </summary>
        IEnumerable<CalendarEntryType> GetEntryTypeModels(string type);
        IEnumerable<LookupItemResponse> GetLookups(string type);
        void Save(CalendarEntryTypeSave model, int userId);
        bool Delete(int anQid);
        void SaveOrder(CalendarEntryOrder model, int userId);
        IEnumerable<LookupItemResponse> GetEntryAbsenceLookups();
        List<WorkObligationFilterData> GetDropdownFilterData();
    }
}
