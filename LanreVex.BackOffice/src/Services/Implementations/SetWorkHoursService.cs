using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.BackOffice.Helpers;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Wraps the work-hour schedule API; grid requests carry localized shift type names along with
    /// the paging parameters.
    /// </summary>
    public class SetWorkHoursService : ISetWorkHoursService
    {
        private readonly IPantheonApiHelper _apiHelper;

        // API path
        public const string ApiSetWorkHours = "v1/set-work-hours";

        public SetWorkHoursService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// Gets set work hours asynchronous.
        /// </summary>
        /// <param name="pagedRequest">The paged request.</param>
        /// <param name="filterModel">The filter model.</param>
        /// <returns>Collection of set work hours short</returns>
        public async Task<DataTablesResponse<TaHourWorkMShort>> GetSetWorkHoursAsync(TaHourWorkMRequest pagedRequest, BaseGridFilterModel filterModel)
        {
            // The five localized shift names go out with the request, so the grid's shift labels
            // match the user's language.
            pagedRequest.ShiftType1 = Localizer.Loc.TaShiftType1;
            pagedRequest.ShiftType2 = Localizer.Loc.TaShiftType2;
            pagedRequest.ShiftType3 = Localizer.Loc.TaShiftType3;
            pagedRequest.ShiftType4 = Localizer.Loc.TaShiftType4;
            pagedRequest.ShiftType5 = Localizer.Loc.TaShiftType5;
            var response = await _apiHelper.GetPagedResponseAsync<TaHourWorkMShort>(CurrentUser.PantheonWebApiToken, ApiSetWorkHours, pagedRequest);
            // The total comes from the paged response; a null response would throw here.
            return DataTablesHelper.GenerateDataTablesResponse<TaHourWorkMShort, TaHourWorkMShort>(response, filterModel, new { TotalRecords = response.TotalItems });
        }

        /// <summary>
        /// Gets set work hour by acCode asynchronous.
        /// </summary>
        /// <param name="acCode">The ac code.</param>
        /// <returns>Set work hour or null if it doesn't exist</returns>
        public async Task<TaHourWorkM> GetSetWorkHoursByAcCodeAsync(string acCode)
        {
            return await _apiHelper.GetAsync<TaHourWorkM>(CurrentUser.PantheonWebApiToken, $"{ApiSetWorkHours}/{acCode}");
        }

        /// <summary>
        /// Get calendar entry types
        /// </summary>
        /// <param name="type">Calendar entry type</param>
        /// <param name="searchTerm">Search term</param>
        /// <returns>Collection of lookup items</returns>
        public async Task<IEnumerable<LookupItemResponse>> GetCalendarEntryTypes(string type, string searchTerm = "")
        {
            // With the default empty searchTerm the URL ends in a trailing slash, so the route has
            // to accept an empty last segment.
            var items = await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiSetWorkHours}/calendar-entry-types/{type}/{searchTerm}");
            return items;
        }

        /// <summary>
        /// Deletes the item.
        /// </summary>
        /// <param name="anQid">An qid.</param>
        /// <param name="delayDays">Delay days</param>
        /// <returns>Status response.</returns>
        public async Task DeleteItem(int anQid, int delayDays)
        {
            // The StatusResponse is discarded, so callers only find out about failures that
            // surface as exceptions from the helper.
            await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiSetWorkHours}/item/{anQid}/{delayDays}");
        }

        /// <summary>
        /// Save asynchronous.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>Task</returns>
        public async Task<TaHourWorkM> Save(TaHourWorkM model)
        {
            return await _apiHelper.PostAsync<TaHourWorkM>(CurrentUser.PantheonWebApiToken, $"{ApiSetWorkHours}", model);
        }

        /// <summary>
        /// Save work hour item
        /// </summary>
        /// <param name="model">Work hour item model</param>
        /// <returns>Task</returns>
        public async Task<StatusResponse> SaveItem(TaHourWorkSave model)
        {
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiSetWorkHours}/item", model);
        }

        /// <summary>
        /// Get set work hours lookups
        /// </summary>
        /// <returns>Collection of lookup items</returns>
        public async Task<IEnumerable<LookupItemResponse>> GetLookups()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiSetWorkHours}/lookup-items");
        }
    }
}
