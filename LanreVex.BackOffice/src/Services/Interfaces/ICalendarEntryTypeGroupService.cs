/*
 * Contract for calendar entry type groups and for work entry type exceptions: both can be listed,
 * saved and deleted by anQid. Group parameters can be read, and they can be saved, which returns a
 * CalendarEntryTypeGroupParam.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ICalendarEntryTypeGroupService
    {
        Task<IEnumerable<CalendarEntryTypeGroup>> GetCalendarEntryTypeGroups(string group);
        Task<StatusResponse> Delete(int anQid);
        Task<StatusResponse> Save(CalendarEntryTypeGroup model);
        Task<CalendarEntryTypeGroupParam> GetParams();
        Task<CalendarEntryTypeGroupParam> SaveParams(CalendarEntryTypeGroupParam model);
        Task<IEnumerable<CalendarWorkEntryTypeException>> GetWorkEntryTypeExceptions();
        Task<StatusResponse> DeleteWorkEntryTypeException(int anQid);
        Task<StatusResponse> SaveWorkEntryTypeException(CalendarWorkEntryTypeException model);
    }
}
