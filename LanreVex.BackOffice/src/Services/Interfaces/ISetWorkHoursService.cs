/*
 * Declares work-hour setup operations: a paged grid query, reading one record by acCode, lookups,
 * and separate calls for saving a whole record and saving or deleting a single item.
 */
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ISetWorkHoursService
    {
        /// <summary>
        /// Takes both the paged request and a grid filter model, and returns one page of short rows
        /// in a DataTablesResponse.
        /// </summary>
        Task<DataTablesResponse<TaHourWorkMShort>> GetSetWorkHoursAsync(TaHourWorkMRequest pagedRequest, LanreVex.BackOffice.Models.BaseGridFilterModel filterModel);
        Task<TaHourWorkM> GetSetWorkHoursByAcCodeAsync(string acCode);
        Task<IEnumerable<LookupItemResponse>> GetLookups();
        Task<IEnumerable<LookupItemResponse>> GetCalendarEntryTypes(string type, string searchTerm = "");
        /// <summary>
        /// Returns a bare Task, so the caller gets no status back; it also takes a delayDays count
        /// along with the anQid.
        /// </summary>
        Task DeleteItem(int anQid, int delayDays);
        Task<TaHourWorkM> Save(TaHourWorkM model);
        Task<StatusResponse> SaveItem(TaHourWorkSave model);
    }
}
