/*
 * Sends vacation calculation requests where the caller supplies the endpoint path, so every URL is
 * ApiUrl followed by that path. Each method calls SetToken, then either GETs the path or posts a
 * request model to it, and reads the body into the returned contract type. Filter data, create
 * data, employment types, table data and lookup items come from plain GETs. Vacations and vacation
 * details add a segment built from the request by PropertyHelper.GenerateProperties. Calculation,
 * proportional calculation, period lookup and printing are posts.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonCalculateVacationClient : PantheonApiBaseClient,IPantheonCalculateVacationClient
    {
        public PantheonCalculateVacationClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }
        /// <summary>
        /// ApiUrl and path are concatenated with nothing between them, so any separator has to come
        /// from one of the two.
        /// </summary>
        public async Task<CalculateVacationFilterData> GetFilterDataAsync(string token,string path)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + path);
            return await response.Content.ReadAsAsync<CalculateVacationFilterData>();
        }

        public async Task<IEnumerable<PrsnVacation>> GetVacationsAsync(string token,string path,CalculateVacationFilterRequest request)
        {
            SetToken(token);
            // A slash is inserted between path and the string PropertyHelper.GenerateProperties
            // returns for the request, so the request model travels in the URL rather than a body.
            var response = await GetAsync(ApiUrl + path + "/" + PropertyHelper.GenerateProperties(request));
            return await response.Content.ReadAsAsync<IEnumerable<PrsnVacation>>();
        }

        public async Task<VacationDetails> GetVacationDetailsAsync(string token,string path,VacationDetailsRequest request)
        {
            SetToken(token);
            // Uses the same URL scheme as GetVacationsAsync, with a VacationDetailsRequest
            // supplying the trailing segment.
            var response = await GetAsync(ApiUrl + path + "/" + PropertyHelper.GenerateProperties(request));
            return await response.Content.ReadAsAsync<VacationDetails>();
        }

        public async Task<VacationCreateData> GetVacationCreateDataAsync(string token, string path)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + path);

            return await response.Content.ReadAsAsync<VacationCreateData>();
        }

        public async Task<IEnumerable<EmployTypes>> GetEmployTypesAsync(string token, string path)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + path);

            return await response.Content.ReadAsAsync<IEnumerable<EmployTypes>>();
        }

        /// <summary>
        /// The print model is posted and the reply is read as a PaasPrintingErrorResponse.
        /// </summary>
        public async Task<PaasPrintingErrorResponse> Print(string token, string path, CalculateVacationsPrintRequest model)
        {
            SetToken(token);
            
            var response = await PostAsJsonAsync(ApiUrl + path, model);

            return await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();
        }

        public async Task<TableData> GetTableDataAsync(string token, string path)
        {
            SetToken(token);
            
            var response = await GetAsync(ApiUrl + path);

            return await response.Content.ReadAsAsync<TableData>();
        }

        public async Task<IEnumerable<string>> GetAutomaticCriteria(string token, string path, string criteria)
        {
            SetToken(token);
            // criteria is appended to the query string as given. With path "/auto" and criteria
            // "ab", the URL is ApiUrl + "/auto?criteria=ab".
            var response = await GetAsync(ApiUrl + path + "?criteria=" + criteria);

            return await response.Content.ReadAsAsync<IEnumerable<string>>();
        }

        /// <summary>
        /// Returns the list of strings read from the reply to the posted VacationCreateRequest.
        /// ProportionalCalculateVacationAsync posts the same request type but reads
        /// VacationProportional rows.
        /// </summary>
        public async Task<IEnumerable<string>> CalculateVacationAsync(string token, string path, VacationCreateRequest request)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + path,request);

            return await response.Content.ReadAsAsync<IEnumerable<string>>();
        }

        public async Task<IEnumerable<VacationProportional>> ProportionalCalculateVacationAsync(string token, string path, VacationCreateRequest request)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + path, request);

            return await response.Content.ReadAsAsync<IEnumerable<VacationProportional>>();
        }

        /// <summary>
        /// The lookup request is posted as a body rather than encoded into the path as the vacation
        /// queries above are.
        /// </summary>
        public async Task<IEnumerable<VacationPeriod>> GetVacationPeriods(string token, string path , VacationPeriodsLookupRequest request)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + path, request);

            return await response.Content.ReadAsAsync<IEnumerable<VacationPeriod>>();
        }

        public async Task<IEnumerable<Select2Response>> GetPrintPolLookupItems(string token, string path)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + path);
            return await response.Content.ReadAsAsync<IEnumerable<Select2Response>>();
        }
    }
}
