/*
 * Wraps the calendar entry type group endpoints of the Pantheon web API. Each method forwards one
 * call through the injected IPantheonApiHelper and returns the deserialized response unchanged.
 * The token is read from CurrentUser.PantheonWebApiToken at call time, and no state is kept
 * between calls. Groups, their parameters and work entry type exceptions each have their own
 * routes under the same prefix.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class CalendarEntryTypeGroupService : ICalendarEntryTypeGroupService
    {
        private readonly IPantheonApiHelper _apiHelper;
        /// <summary>
        /// Only Delete, Save and DeleteWorkEntryTypeException build their paths from this constant.
        /// The other methods repeat the same prefix as literals, so changing it here does not move
        /// their routes.
        /// </summary>
        public const string ApiPath = "v1/calendar-entry-type-groups";
        public CalendarEntryTypeGroupService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<StatusResponse> Delete(int anQid)
        {
            var response = await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/{anQid}");

            return response;
        }

        public async Task<IEnumerable<CalendarEntryTypeGroup>> GetCalendarEntryTypeGroups(string group)
        {
            // The group value is put into the query string as given; a null group produces
            // "?group=" with an empty value.
            var response = await _apiHelper.GetAsync<IEnumerable<CalendarEntryTypeGroup>>(CurrentUser.PantheonWebApiToken, $"v1/calendar-entry-type-groups?group={group}");

            return response;
        }

        public async Task<StatusResponse> Save(CalendarEntryTypeGroup model)
        {
            var response = await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, ApiPath, model);

            return response;
        }

        public async Task<CalendarEntryTypeGroupParam> GetParams()
        {
            var response = await _apiHelper.GetAsync<CalendarEntryTypeGroupParam>(CurrentUser.PantheonWebApiToken, $"v1/calendar-entry-type-groups/params");

            return response;
        }

        /// <summary>
        /// Returns the parameter object the API sends back, not a StatusResponse.
        /// </summary>
        public async Task<CalendarEntryTypeGroupParam> SaveParams(CalendarEntryTypeGroupParam model)
        {
            var response = await _apiHelper.PostAsync<CalendarEntryTypeGroupParam>(CurrentUser.PantheonWebApiToken, $"v1/calendar-entry-type-groups/params", model);

            return response;
        }

        public async Task<IEnumerable<CalendarWorkEntryTypeException>> GetWorkEntryTypeExceptions()
        {
            var response = await _apiHelper.GetAsync<IEnumerable<CalendarWorkEntryTypeException>>(CurrentUser.PantheonWebApiToken, $"v1/calendar-entry-type-groups/exceptions");

            return response;
        }

        public async Task<StatusResponse> DeleteWorkEntryTypeException(int anQid)
        {
            // Exceptions are deleted through their own sub-route, so this id never reaches the
            // group Delete route "{ApiPath}/{anQid}".
            var response = await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/delete-work-entry-exception/{anQid}");

            return response;
        }

        public async Task<StatusResponse> SaveWorkEntryTypeException(CalendarWorkEntryTypeException model)
        {
            var response = await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"v1/calendar-entry-type-groups/save-work-entry-type-exception", model);

            return response;
        }
    }
}
