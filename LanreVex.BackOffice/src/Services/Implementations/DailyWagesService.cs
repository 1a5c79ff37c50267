/*
 * Wraps the daily-wage, daily-wage value and mileage endpoints of the web API behind the
 * back-office IDailyWagesService. Two request paths are used side by side: some methods call
 * SetToken and then the inherited GetAsync or PostAsJsonAsync with an absolute URL built from
 * ApiUrl, while the others pass the token and a relative path to the injected IPantheonApiHelper.
 * Most methods take the token from CurrentUser, but the two import methods take it from the
 * caller. Only the import methods check the response status before reading the body.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class DailyWagesService : PantheonApiBaseClient, IDailyWagesService
    {
        /// <summary>
        /// Helper used by the methods that do not go through the inherited request methods; each
        /// call receives the token and a path relative to the API root.
        /// </summary>
        private readonly IPantheonApiHelper _apiHelper;

        public DailyWagesService(IApiUrlProvider apiUrlProvider, IPantheonApiHelper apiHelper)
            : base(apiUrlProvider)
        {
            _apiHelper = apiHelper;
        }

        public async Task<PagedResult<DailyWage>> GetAllDailyWages(PagedRequest data)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // The paging values from data are appended after the path via GenerateProperties, and
            // the response body is read as a paged result whatever status code came back.
            var requestMessage = await GetAsync(ApiUrl + "/v1/daily-wages/get-all-daily-wages" + data.GenerateProperties());

            return await requestMessage.Content.ReadAsAsync<PagedResult<DailyWage>>();
        }

        public async Task<DailyWageDetails> GetDailyWageByCode(string dailyWageCode)
        {
            // The code is appended as the last path segment, so code D1 gives
            // /v1/daily-wages/get-daily-wage-by-code/D1.
            return await _apiHelper.GetAsync<DailyWageDetails>(CurrentUser.PantheonWebApiToken
                , "/v1/daily-wages/get-daily-wage-by-code/" + dailyWageCode);
        }

        public async Task<StatusResponse> AddDailyWage(DailyWageDetails model)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            var requestMessage = await PostAsJsonAsync(ApiUrl + "/v1/daily-wages/add-daily-wage", model);

            return await requestMessage.Content.ReadAsAsync<StatusResponse>();
        }

        public async Task<StatusResponse> UpdateDailyWage(DailyWageDetails model)
        {
            return await _apiHelper.PutAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, "/v1/daily-wages/update-daily-wage", model);
        }

        public async Task<DailyWage> DeleteDailyWage(string dailyWageCode)
        {
            return await _apiHelper.DeleteAsync<DailyWage>(CurrentUser.PantheonWebApiToken, "/v1/daily-wages/delete-daily-wage/" + dailyWageCode);
        }

        public async Task<StatusResponse> AddDailyWageValue(DailyWageValue dailyWageValue)
        {
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, "/v1/daily-wages/add-daily-wage-value", dailyWageValue);
        }

        public async Task<StatusResponse> UpdateDailyWageValue(UpdateDailyWageValue model)
        {
            return await _apiHelper.PutAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, "/v1/daily-wages/update-daily-wage-value", model);
        }

        public async  Task<DailyWageValue> DeleteDailyWageValue(DeleteDailyWageValue model)
        {
            // Deletion is sent as a POST with the model as the body, not through DeleteAsync as in
            // DeleteDailyWage; DeleteMileage follows the same pattern.
            return await _apiHelper.PostAsync<DailyWageValue>(CurrentUser.PantheonWebApiToken, "/v1/daily-wages/delete-daily-wage-value", model);
        }

        public async Task<List<Mileage>> GetMileage()
        {
            return await _apiHelper.GetAsync<List<Mileage>>(CurrentUser.PantheonWebApiToken, "/v1/daily-wages/get-mileage");
        }

        public async Task<StatusResponse> AddMileage(Mileage mileage)
        {
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, "/v1/daily-wages/add-mileage", mileage);
        }

        public async Task<StatusResponse> UpdateMileage(UpdateMileage model)
        {
            return await _apiHelper.PutAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, "/v1/daily-wages/update-mileage", model);
        }

        public async Task<Mileage> DeleteMileage(DeleteMileage model)
        {
            return await _apiHelper.PostAsync<Mileage>(CurrentUser.PantheonWebApiToken, "/v1/daily-wages/delete-mileage", model);
        }

        public async Task<System.Collections.Generic.List<ImportDailyWageData>> GetImportDailyWages(string token
            , int inputType
            , string localization)
        {
            SetToken(token);
            // Worked example: inputType 2 and localization en give
            // {ApiUrl}/v1/daily-wages/get-import-daily-wages/2/en.
            var response = await GetAsync(string.Format("{0}/v1/daily-wages/get-import-daily-wages/{1}/{2}", ApiUrl, inputType, localization));

            // A non-success status yields null rather than an exception, so callers must handle a
            // null list.
            if (!response.IsSuccessStatusCode)
                return null;
            return await response.Content.ReadAsAsync<System.Collections.Generic.List<ImportDailyWageData>>();
        }

        public async Task<bool> ImportDailyWages(string token, ImportDailyWagesRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/v1/daily-wages/import-daily-wages", data);

            // A non-success status maps to false; otherwise the boolean read from the response
            // body decides the result.
            if (!response.IsSuccessStatusCode)
                return false;

            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
