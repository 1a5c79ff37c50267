/*
 * Wraps the Pantheon Web API job endpoints for listing, reading, creating, updating and deleting
 * jobs, and for a superior-job dropdown. Most methods use the inherited PantheonApiBaseClient
 * directly: they pass CurrentUser.PantheonWebApiToken to SetToken, send the request to ApiUrl plus
 * a path, and read the body with ReadAsAsync. SuperiorJobDropdownValues instead goes through the
 * injected IPantheonApiHelper, which takes the token as an argument on each call.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class JobsService : PantheonApiBaseClient, IJobsService
    {
        /// <summary>
        /// Helper used only by SuperiorJobDropdownValues; the token is handed to it per call rather
        /// than through SetToken.
        /// </summary>
        private readonly IPantheonApiHelper _pantheonApiHelper;
        public JobsService(IApiUrlProvider apiUrlProvider, IPantheonApiHelper pantheonApiHelper) : base(apiUrlProvider)
        {
            _pantheonApiHelper = pantheonApiHelper;
        }

        public async Task<PagedResult<Job>> GetAllJobs(PagedRequest data)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // PropertyHelper.GenerateProperties turns the paging request into a suffix that is
            // appended directly to the path.
            var response = await GetAsync(ApiUrl + "/v1/jobs/get-all-jobs" + PropertyHelper.GenerateProperties(data));

            return await response.Content.ReadAsAsync<PagedResult<Job>>();
        }
        public async Task<Job> CreateJob(Job job)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            var response = await PostAsJsonAsync(ApiUrl + "/v1/jobs", job);

            return await response.Content.ReadAsAsync<Job>();
        }
        public async Task<Job> UpdateJob(Job job)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // Uses the same path and body type as CreateJob; only the PUT verb sets an update
            // apart from a create.
            var response = await PutAsJsonAsync(ApiUrl + "/v1/jobs", job);

            return await response.Content.ReadAsAsync<Job>();
        }
        public async Task<Job> GetJobAsync(int id)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            var response = await GetAsync(ApiUrl + $"/v1/jobs/get-job-by-id/{id}");

            return await response.Content.ReadAsAsync<Job>();
        }

        public async Task<Job> GetJobByName(string name)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            var response = await GetAsync(ApiUrl + $"/v1/jobs/get-job-by-name/{name}");

            return await response.Content.ReadAsAsync<Job>();
        }

        public async Task<bool> DeleteJob(string name)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // The job name itself is serialized as the JSON request body, and the reply body is
            // read as a bool.
            var response = await PostAsJsonAsync(ApiUrl + "/v1/jobs/delete-job", name);

            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<IEnumerable<Select2Response>> SuperiorJobDropdownValues(string searchTerm = "")
        {
            // The search term travels in an anonymous object handed to the helper next to the
            // path, not inside the path string.
            var data = await _pantheonApiHelper.GetAsync<IEnumerable<SuperiorJobLookupItemsResult>>(CurrentUser.PantheonWebApiToken,
                $"/v1/jobs/get-superior-jobs", new { searchTerm = (searchTerm) });

            // Each job name serves as both key and value in the dropdown.
            return data.Select(x => new Select2Response
            {
                Key = x.Name,
                Value = x.Name,
            });
        }
    }
}
