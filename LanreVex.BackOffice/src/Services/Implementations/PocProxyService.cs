/*
 * Forwards DELETE, GET, POST and PUT calls to a path under the base client's ApiUrl and returns
 * the raw HttpResponseMessage to the caller. Each method first passes
 * CurrentUser.PantheonWebApiToken to SetToken, so the token is read again on every call rather
 * than once at construction.
 */
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.BackOffice.Services.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class PocProxyService : PantheonApiBaseClient, IPocProxyService
    {
        public PocProxyService(IApiUrlProvider provider) : base(provider) { }

        public async Task<HttpResponseMessage> Delete(string url)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // The url is appended after one slash with no trimming, so "orders/5" becomes ApiUrl +
            // "/orders/5", and a url that already starts with "/" gives a double slash.
            return await DeleteAsync(ApiUrl + "/" + url);
        }

        public async Task<HttpResponseMessage> Get(string url)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            var path = ApiUrl + "/" + url;
            return await GetAsync(path);
        }

        public async Task<HttpResponseMessage> Post(string url, StringContent data)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            return await PostAsync(ApiUrl + "/" + url, data);
        }

        public async Task<HttpResponseMessage> Put(string url, StringContent data)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            return await PutAsync(ApiUrl + "/" + url, data);
        }
    }
}
