/*
 * Groups calendar entry type and holiday operations behind one contract. It covers entry type
 * reads, group add, update and delete, holiday listing, filter metadata and deletion, and a
 * holiday import flow with three calls. The import flow fetches import data asynchronously, checks
 * conflicts, and imports; the last two take the same ImportHolidaysRequest.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.WorkHours;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ICalendarEntryTypesV2Service
    {
        /// <summary>
        /// The explicit public modifier matches the default accessibility of interface members, so
        /// implementers see no difference.
        /// </summary>
        public IEnumerable<CalendarEntryType> GetEntryTypeModels(string acSetOf);
        IEnumerable<CalendarEntryType> GetEntryTypeModelsFiltered(CalendarEntryTypeFilterRequest request);
        IEnumerable<CalendarEntryTypeGroupDto> GetEntryTypeGroupsByGroup(string group);
        /// <summary>
        /// An omitted acEtStart is passed as null when the call goes through this interface.
        /// </summary>
        IEnumerable<SalaryEntryTypeDto> GetSalaryEntryTypesFiltered(string acEtStart = null);
        CalendarEntryTypeGroupAddResponse AddEntryTypeGroup(CalendarEntryTypeGroupAddRequest request, int userId);
        CalendarEntryTypeGroupUpdateResponse UpdateEntryTypeGroup(CalendarEntryTypeGroupUpdateRequest request, int userId);
        bool DeleteEntryTypeGroup(int anQId);
        IEnumerable<HolidayListItem> GetHolidays(HolidaysFilterRequest request);
        HolidaysFilterMetadataResponse GetHolidaysFilterMetadata(string country);
        void DeleteHoliday(int id);
        IEnumerable<CalendarEntryTypeKLookupItem> GetCalendarEntryTypeKLookup();
        /// <summary>
        /// Asynchronous, and needs a WFApiData auth object besides the filter values; year is
        /// nullable, so null is a valid argument.
        /// </summary>
        Task<List<ImportHolidayData>> GetImportHolidays(int? year, string locale, string legislation, string religion, WFApi.Contracts.WFApiData auth, int userId);
        Task<bool> ImportHolidays(ImportHolidaysRequest request, int userId);
        /// <summary>
        /// Synchronous, unlike ImportHolidays, though both take the same request type and user id.
        /// </summary>
        List<HolidayConflictItem> GetHolidayConflicts(ImportHolidaysRequest request, int userId);
    }
}
