/*
 * Declares calendar entry types and holidays. It has filtered entry type queries and entry type
 * group add, update and delete. Holidays can be listed, given filter metadata by country, and
 * deleted. Imports fetch candidates asynchronously, check conflicts synchronously and import
 * asynchronously.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WFApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ICalendarEntryTypesV2Service
    {
        IEnumerable<CalendarEntryType> GetEntryTypeModels(string acSetOf);
        IEnumerable<CalendarEntryType> GetEntryTypeModelsFiltered(CalendarEntryTypeFilterRequest request);
        IEnumerable<CalendarEntryTypeGroupDto> GetEntryTypeGroupsByGroup(string group);
        /// <summary>
        /// The starting entry type code defaults to null, so the filter argument may be left out.
        /// </summary>
        IEnumerable<SalaryEntryTypeDto> GetSalaryEntryTypesFiltered(string acEtStart = null);
        CalendarEntryTypeGroupAddResponse AddEntryTypeGroup(CalendarEntryTypeGroupAddRequest request, int userId);
        CalendarEntryTypeGroupUpdateResponse UpdateEntryTypeGroup(CalendarEntryTypeGroupUpdateRequest request, int userId);
        /// <summary>
        /// Group deletion reports a bool, while DeleteHoliday below returns nothing.
        /// </summary>
        bool DeleteEntryTypeGroup(int anQId);
        IEnumerable<HolidayListItem> GetHolidays(HolidaysFilterRequest request);
        HolidaysFilterMetadataResponse GetHolidaysFilterMetadata(string country);
        void DeleteHoliday(int id);
        IEnumerable<CalendarEntryTypeKLookupItem> GetCalendarEntryTypeKLookup();
        /// <summary>
        /// Year may be null, and the call needs WFApiData auth as well as locale, legislation and
        /// religion strings.
        /// </summary>
        Task<List<ImportHolidayData>> GetImportHolidays(int? year, string locale, string legislation, string religion, WFApiData auth, int userId);
        Task<bool> ImportHolidays(ImportHolidaysRequest request, int userId);
        /// <summary>
        /// Takes the same ImportHolidaysRequest as ImportHolidays, so conflicts can be checked
        /// before importing, and it runs synchronously.
        /// </summary>
        List<HolidayConflictItem> GetHolidayConflicts(ImportHolidaysRequest request, int userId);
    }
}
