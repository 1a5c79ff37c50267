/*
 * Declares calendar setup operations: reading names and calendars, looking up departments and
 * codes by a search term, and deleting or saving a single item.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ISetCalendarService
    {
        Task<StatusResponse> GetNames();
        Task<IEnumerable<SetWorkHourItem>> GetCalendars();
        Task<IEnumerable<LookupItemResponse>> GetDepartments(string searchTerm);
        Task<IEnumerable<LookupItemResponse>> GetCodes(string searchTerm);
        Task<StatusResponse> DeleteAsync(int anQid);
        /// <summary>
        /// Returns the saved SetWorkHourItem rather than a StatusResponse.
        /// </summary>
        Task<SetWorkHourItem> SaveAsync(SetWorkHourItem model);
    }
}
