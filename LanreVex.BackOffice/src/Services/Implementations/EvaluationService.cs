/*
 * Calls the Pantheon Web API evaluation endpoints for the signed-in user: it fetches evaluation
 * data, a paged list of workers and grade lookups for a dropdown, and it saves an edited
 * evaluation. The class extends PantheonApiBaseClient and uses its SetToken, ApiUrl and HTTP
 * methods directly. Each method first hands CurrentUser.PantheonWebApiToken to SetToken, then
 * builds the URL from ApiUrl, and where a result is returned it reads the body with ReadAsAsync.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebClient;
using LanreVex.WebClient.PantheonApi;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Formatting;
using System.Net.Http;
using System;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class EvaluationService : PantheonApiBaseClient, IEvaluationService
    {
        public EvaluationService(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<EvaluationData> Get(string worker = "", string dateFrom = "", string dateTo = "")
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // The filters go into the query string as given. With the empty defaults the URL ends
            // in ?worker=&dateFrom=&dateTo=, and with only worker "W1" set it ends in
            // ?worker=W1&dateFrom=&dateTo=.
            var response = await GetAsync(ApiUrl +
                                          $"/v1/evaluation?worker={worker}&dateFrom={dateFrom}&dateTo={dateTo}");

            return await response.Content.ReadAsAsync<EvaluationData>();
        }

        public async Task<PagedResult<PaEmployee>> GetWorkers(PagedRequest data)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            try
            {
                // PropertyHelper.GenerateProperties turns the paging request into a suffix that is
                // appended straight after the path.
                var response = await GetAsync(ApiUrl + "/v1/evaluation/workers-evaluation" + PropertyHelper.GenerateProperties(data));

                return await response.Content.ReadAsAsync<PagedResult<PaEmployee>>();
            }
            catch (System.Exception)
            {
                // A bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
        }

        public async Task Edit(PrsnEvaluation prsnEvaluationData)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // The response body is not read; an error status is raised to the caller.
            var response = await PutAsJsonAsync(ApiUrl + "/v1/evaluation/edit-evaluation", prsnEvaluationData);
            response.EnsureSuccessStatusCode();
        }

        public async Task<IEnumerable<Select2Response>> GetGradeDropdownValues(string searchTerm)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // searchTerm becomes a path segment, not a query parameter.
            var response = await GetAsync(ApiUrl + $"/v1/evaluation/grades-lookup-items/{searchTerm}");
            var gradesLookupItems = await response.Content.ReadAsAsync<IEnumerable<GradeLookupItems>>();

            // Each grade's SetEval serves as both key and value. Select is lazy, so the projection
            // runs only when the caller enumerates the result.
            return gradesLookupItems.Select(x => new Select2Response
            {
                Key = x.SetEval,
                Value = x.SetEval
            });
        }
    }
}
