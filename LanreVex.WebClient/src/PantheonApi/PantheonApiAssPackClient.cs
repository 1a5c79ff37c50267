/*
 * Wraps three POST endpoints under the AssPack path of the API. Each method passes the caller's
 * token to SetToken, builds a URL from the inherited ApiUrl, posts the request object as JSON and
 * deserializes the response body into the expected contract type without checking the status code.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiAssPackClient : PantheonApiBaseClient, IPantheonApiAssPackClient
    { 
        public PantheonApiAssPackClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PagedResult<PaPackaging>> GetAsync(string token, AssPackPagedRequest data)
        {
            SetToken(token);
            var url = $"{ApiUrl}/AssPack";
            var s = await PostAsJsonAsync(url, data);
            return await s.Content.ReadAsAsync<PagedResult<PaPackaging>>();
        }

        public async Task<ArsoReportResponse> GetArsoReportAsync(string token, ArsoReportRequest data)
        {
            SetToken(token);
            var url = $"{ApiUrl}/AssPack/GetReportARSO";
            var s = await PostAsJsonAsync(url, data);
            return await s.Content.ReadAsAsync<ArsoReportResponse>();
        }

        /// <summary>
        /// Takes the same ArsoReportRequest as GetArsoReportAsync but calls GetARSO and reads a
        /// paged list of PaPackaging instead of an ArsoReportResponse, so one request object serves
        /// both endpoints.
        /// </summary>
        public async Task<PagedResult<PaPackaging>> GetArsoAsync(string token, ArsoReportRequest data)
        {
            SetToken(token);
            var url = $"{ApiUrl}/AssPack/GetARSO";
            var s = await PostAsJsonAsync(url, data);
            return await s.Content.ReadAsAsync<PagedResult<PaPackaging>>();
        }
    }
}
