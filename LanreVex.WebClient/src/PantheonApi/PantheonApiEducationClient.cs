/*
 * Talks to the education endpoints of the web API, but takes the route from the caller: each
 * method appends a path string straight onto ApiUrl, adds a query string or id where needed, and
 * reads the reply into an education contract type. The caller therefore chooses the action, and
 * each method fixes only the HTTP verb and the result type. Each call sets the token before
 * sending, and no method checks the status code before reading the body.
 */
#region

using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

#endregion

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiEducationClient : PantheonApiBaseClient, IPantheonApiEducationClient
    {
        public PantheonApiEducationClient(IApiUrlProvider apiUrlProvider) : base(
            apiUrlProvider
        )
        {
        }

        public async Task<PagedResult<Education>> GetEducationsAsync(
            string token,
            string path,
            EducationPagedRequest data
        )
        {
            SetToken(token);

            // GenerateProperties turns the paging and filter fields of data into query text, which
            // is appended directly after path.
            var response = await GetAsync($"{ApiUrl}{path}{PropertyHelper.GenerateProperties(data)}");
            
            return await response.Content.ReadAsAsync<PagedResult<Education>>();
        }

        public async Task<EducationData> GetEducationAsync(string token, string path)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}{path}");

            return await response.Content.ReadAsAsync<EducationData>();
        }

        public async Task<Education> GetSubjEducationAsync(string token, string path)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}{path}");

            return await response.Content.ReadAsAsync<Education>();
        }

        public async Task<EducationFilterData> GetFilterDataAsync(string token, string path)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}{path}");

            return await response.Content.ReadAsAsync<EducationFilterData>();
        }

        public async Task<IEnumerable<EducationWorker>> GetRegisteredWorkersListAsync(string token, string path)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}{path}");

            return await response.Content.ReadAsAsync<IEnumerable<EducationWorker>>();
        }

        public async Task<Education> CreateEducationAsync(string token, string path, Education education)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}{path}", education);

            return await response.Content.ReadAsAsync<Education>();
        }

        public async Task<IEnumerable<Education>> AddEducationAsync(string token, string path, Education education)
        {
            SetToken(token);

            // Sends the same POST as CreateEducationAsync; it differs only in reading back a
            // sequence of Education instead of one.
            var response = await PostAsJsonAsync($"{ApiUrl}{path}", education);

            return await response.Content.ReadAsAsync<IEnumerable<Education>>();
        }

        public async Task<Education> UpdateEducationAsync(string token, string path, Education education)
        {
            SetToken(token);

            var response = await PutAsJsonAsync($"{ApiUrl}{path}", education);

            return await response.Content.ReadAsAsync<Education>();
           
        }

        public async Task<bool> DeleteEducationAsync(string token, string path, int qId)
        {
            SetToken(token);

            // The id becomes the last segment, so a path of "/x" with qId 7 requests
            // "{ApiUrl}/x/7"; the reply is read as a bool.
            var response = await DeleteAsync($"{ApiUrl}{path}/{qId}");

            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<IEnumerable<Education>> DeleteRegisteredEducationAsync(string token, string path)
        {
            SetToken(token);

            // Unlike DeleteEducationAsync, no id is appended: path alone names the target, and the
            // body is read as a sequence of Education.
            var response = await DeleteAsync($"{ApiUrl}{path}");

            return await response.Content.ReadAsAsync<IEnumerable<Education>>();
        }

        public async Task<int> CopyEducationAsync(string token, string path)
        {
            SetToken(token);
            // The copy is triggered by a GET, and the reply body is read as an int.
            var response = await GetAsync($"{ApiUrl}{path}");

            return await response.Content.ReadAsAsync<int>();
        }

        public async Task<IEnumerable<Education>> CopyRegisteredEducationAsync(string token, string path)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}{path}");

            return await response.Content.ReadAsAsync<IEnumerable<Education>>();
        }

        public async Task<List<int>> CopyEducationsAsync(string token, string path, List<int> qIds)
        {
            SetToken(token);

            // The ids to copy travel as a JSON array in a POST body, and a list of ints is read
            // back.
            var response = await PostAsJsonAsync($"{ApiUrl}{path}", qIds);

            return await response.Content.ReadAsAsync<List<int>>();
        }
        public async Task<EducationWorker> GetEducationWorker(string token, string path)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}{path}");

            return await response.Content.ReadAsAsync<EducationWorker>();
        }
    }
}
