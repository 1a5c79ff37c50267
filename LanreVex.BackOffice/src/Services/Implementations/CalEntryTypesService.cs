using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Calendar entry types go through a relative ApiPath, except the icon-type lookup, which uses
    /// an absolute path.
    /// </summary>
    public class CalEntryTypesService : ICalEntryTypesService
    {
        private readonly IPantheonApiHelper _apiHelper;

        // API base path
        public const string ApiPath = "v1/calendar-entry-types";

        public CalEntryTypesService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// Get salary type lookups
        /// </summary>
        /// <returns>Collection of lookup items</returns>
        public async Task<IEnumerable<LookupItemResponse>> GetSalaryTypeLookups()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(
                CurrentUser.PantheonWebApiToken,
                $"{ApiPath}/salary-types/lookup-items");
        }

        /// <summary>
        /// Get calendar entry types
        /// </summary>
        /// <param name="acSetOf">Entry type</param>
        /// <returns>Collection of calendar entry types</returns>
        public async Task<IEnumerable<CalendarEntryType>> GetEntryTypes(string acSetOf)
        {
            return await _apiHelper.GetAsync<IEnumerable<CalendarEntryType>>(
                CurrentUser.PantheonWebApiToken,
                $"{ApiPath}?acSetOf={acSetOf}");
        }

        /// <summary>
        /// Get provision signed by data
        /// </summary>
        /// <returns>Provision signed by data (y/n)</returns>
        public async Task<ProvisionSignedByData> GetProvisionSignedByData()
        {
            return await _apiHelper.GetAsync<ProvisionSignedByData>(
                CurrentUser.PantheonWebApiToken,
                $"{ApiPath}/provision-signed-by-data");
        }

        /// <summary>
        /// Set provision signed by
        /// </summary>
        /// <param name="provisionSignedBy">Provison signed by (y/n)</param>
        /// <returns></returns>
        public async Task<StatusResponse> SetProvisionSignedBy(string provisionSignedBy)
        {
            // The flag is set with a GET request that carries the value in the query string, not
            // in a body.
            return await _apiHelper.GetAsync<StatusResponse>(
                CurrentUser.PantheonWebApiToken,
                $"{ApiPath}/set-provision-signed-by?provisionSignedBy={provisionSignedBy}");
        }

        /// <summary>
        /// Delete calendar entry type
        /// </summary>
        /// <param name="anQid">Unique identifier</param>
        /// <returns>Status Response</returns>
        public async Task<StatusResponse> Delete(int anQid)
        {
            return await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/{anQid}");
        }

        /// <summary>
        /// Save calendar entry type item
        /// </summary>
        /// <param name="model">Calendar entry type</param>
        /// <returns>Status Response</returns>
        public async Task<StatusResponse> Save(CalendarEntryTypeSave model)
        {
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}", model);
        }

        /// <summary>
        /// Save order of the calendar entry types
        /// </summary>
        /// <param name="ids">List of the calendar entry type Ids</param>
        /// <returns>Status Response</returns>
        public async Task<StatusResponse> SaveOrder(List<int> ids)
        {
            var model = new CalendarEntryOrder()
            {
                Ids = ids
            };
            // The ids are sent in list order, and the API takes that order as the new sequence of
            // entry types.
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/save-order", model);
        }

        public async Task<IEnumerable<Select2Response>> CalendarIconTypesDropdownValues(string filterBy, string searchTerm)
        {
            var calendarEntryTypes = await _apiHelper.GetAsync<IEnumerable<CalendarEntryType>>(CurrentUser.PantheonWebApiToken, "/v1/calendar-entry-types/icon-types", new { filterBy, searchTerm });
            // When the type has an icon, the label is HTML with the icon class, background
            // colour and name HTML-encoded, so the dropdown has to render it as markup. Without an icon
            // the label is just the name.
            return calendarEntryTypes.Select(x =>
            {
                var response = new Select2Response();
                response.Key = x.SetOf;
                response.Value = !string.IsNullOrEmpty(x.Icon) ? $"<i class='fa {WebUtility.HtmlEncode(x.Icon)} m-r-sm' style='color:{WebUtility.HtmlEncode(x.BackgroundColor)}'></i> {WebUtility.HtmlEncode(x.Name)}" : x.Name;
                return response;
            });
        }
    }
}
