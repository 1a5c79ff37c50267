/*
 * Declares the calendar entry type operations: reads by type, lookup lists, saving, reordering and
 * deleting entries, and dropdown filter data.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetCalendarEntryTypeManager
    {
        /// <summary>
        /// In the shown implementation, returns null when no entry has that code.
        /// </summary>
        string GetEtType(string acSetOf);

        IEnumerable<THrSetCalendarEntryType> GetEntryTypes(string type);

        IEnumerable<CalendarEntryType> GetEntryTypeModels(string type);

        IEnumerable<LookupItemResponse> GetLookups(string type);

        void Save(CalendarEntryTypeSave model, int userId);

        bool Delete(int anQid);

        void SaveOrder(CalendarEntryOrder model, int userId);

        IEnumerable<LookupItemResponse> GetEntryAbsenceLookups();

        List<WorkObligationFilterData> GetDropdownFilterData();
    }
}
