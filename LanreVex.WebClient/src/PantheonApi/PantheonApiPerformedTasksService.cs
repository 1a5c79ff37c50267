/*
 * Talks to performed-task endpoints whose route prefix the caller supplies as path, so one client
 * serves any controller that exposes the same actions. Each method sets the token, joins ApiUrl,
 * path and an action name, then either parses the body or reports the status. Failure handling
 * differs by method: the list reads parse regardless, the ident lookup returns null, the chronos
 * read returns an empty list, and the two saves return false.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiPerformedTasksService : PantheonApiBaseClient, IPantheonApiPerformedTasksService
    {
        public PantheonApiPerformedTasksService(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// path is joined to ApiUrl with no separator, so a path of "/Tasks" becomes ApiUrl/Tasks/
        /// followed by whatever GenerateProperties builds from the filter.
        /// </summary>
        public async Task<IEnumerable<PerformedTaskItem>> GetPerformedTasksAsync(string token, string path, PerformedTasksFilterRequest request)
        {
            SetToken(token);

            var results = await GetAsync($"{ApiUrl}{path}/{PropertyHelper.GenerateProperties(request)}");

            return await results.Content.ReadAsAsync<IEnumerable<PerformedTaskItem>>();
        }

        /// <summary>
        /// The id list is placed in the query string as given, without escaping.
        /// </summary>
        public async Task<IEnumerable<PerformedTaskItem>> GetPerformedTasksInvoiceItemsByIdsAsync(string token, string path, string selectedEventInvoiceItems)
        {
            SetToken(token);

            var results = await GetAsync($"{ApiUrl}{path}/GetByIds?selectedEventInvoiceItems={selectedEventInvoiceItems}");

            return await results.Content.ReadAsAsync<IEnumerable<PerformedTaskItem>>();
        }

        public async Task<List<PerformedTaskItemModel>> GetServiceItemsAsync(string token, string path)
        {
            SetToken(token);
            var results = await GetAsync($"{ApiUrl}{path}/GetServiceItems");
            return await results.Content.ReadAsAsync<List<PerformedTaskItemModel>>();
        }

        public async Task<PerformedTaskItemModel> GetPerformedTaskItemByIdentAsync(string token, string path, string ident)
        {
            SetToken(token);
            var results = await GetAsync($"{ApiUrl}{path}/GetPerformedTaskItemByIdent?ident={ident}");
            if (results.IsSuccessStatusCode)
                return await results.Content.ReadAsAsync<PerformedTaskItemModel>();

            return null;
        }

        public async Task<bool> SaveChronosItemsAsync(string token, string path, List<PerformedTaskChronosItemModel> items)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}{path}/SaveChronosItems", items);
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// A failed status returns an empty list instead of null, so callers can enumerate the
        /// result without a null check.
        /// </summary>
        public async Task<List<PerformedTaskChronosItemModel>> GetChronosItemsAsync(string token, string path)
        {
            SetToken(token);
            var results = await GetAsync($"{ApiUrl}{path}/GetChronosItems");
            if (results.IsSuccessStatusCode)
                return await results.Content.ReadAsAsync<List<PerformedTaskChronosItemModel>>();

            return new List<PerformedTaskChronosItemModel>();
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the body is read only on a success status; true
        /// requires both a success code and a body of true.
        /// </summary>
        public async Task<bool> UpdateNoteAsync(string token, string path, PerformedTaskNoteUpdateModel model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}{path}/UpdateNote", model);
            return response.IsSuccessStatusCode && await response.Content.ReadAsAsync<bool>();
        }
    }
}
