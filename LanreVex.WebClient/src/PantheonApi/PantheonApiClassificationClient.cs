/*
 * Client for the Classification endpoints: it reads full lists, paged table data, single items by
 * type and lookup items, and it creates, updates and imports classifications. Every method first
 * hands the token to SetToken, then sends a GET or a JSON POST to a path under ApiUrl and
 * deserializes the body with ReadAsAsync. Only the import, update and create calls look at the
 * status code, returning null or false on failure; the rest deserialize whatever body comes back.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiClassificationClient : PantheonApiBaseClient, IPantheonApiClassificationClient
    {
        public PantheonApiClassificationClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<List<Classification>> GetClassificationsAsync(string token, string filter = null)
        {
            SetToken(token);
            // A null filter concatenates as an empty string, so the URL ends in "/Get/"; a filter
            // such as "abc" gives ApiUrl + "/Classification/Get/abc", with the text appended as
            // is.
            var url = ApiUrl + "/Classification/Get/" + filter;
            HttpResponseMessage s = await GetAsync(url);
            var d = await s.Content.ReadAsAsync<List<Classification>>();
            return d;
        }

        public async Task<List<Classification>> GetFilteredClassificationsAsync(string token, string search)
        {
            SetToken(token);
            var url = ApiUrl + "/Classification/GetFiltered";
            // The search text travels in a SearchRequest body rather than in the URL, so it needs
            // no path escaping; ClassificationLookup sends the same shape to the Lookup endpoint.
            var request = new SearchRequest() { Search = search };
            HttpResponseMessage s = await PostAsJsonAsync(url, request);
            var d = await s.Content.ReadAsAsync<List<Classification>>();
            return d;
        }

        public async Task<PagedResult<Classification>> GetListAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var url = ApiUrl + "/Classification/GetTableData";
            HttpResponseMessage s = await PostAsJsonAsync(url, data);
            var d = await s.Content.ReadAsAsync<PagedResult<Classification>>();
            return d;
        }

        /// <summary>
        /// Get Import classification list
        /// </summary>
        public async Task<ImportClassificationResponse> GetImportClassifications(string token, ClassificationImportRequest data)
        {
            SetToken(token);
            var url = ApiUrl + "/Classification/GetImportClassifications";
            HttpResponseMessage s = await PostAsJsonAsync(url, data);
            // A failed status returns null instead of trying to deserialize an error body, so
            // callers must treat null as failure.
            if (!s.IsSuccessStatusCode)
            {
                return null;
            }
            var d = await s.Content.ReadAsAsync<ImportClassificationResponse>();
            return d;
        }

        /// <summary>
        /// Import classification
        /// </summary>
        public async Task<bool> ImportClassifications(string token, ClassificationImportRequest data)
        {
            SetToken(token);
            var url = ApiUrl + "/Classification/ImportClassifications";
            HttpResponseMessage s = await PostAsJsonAsync(url, data);
            // Callers cannot tell a failed request from a server reply of false, because both end
            // up as false here.
            if (!s.IsSuccessStatusCode)
            {
                return false;
            }
            var res = await s.Content.ReadAsAsync<bool>();
            return res;
        }

        public async Task<Classification> GetClassificationByTypeAsync(string token, string type)
        {
            SetToken(token);
            // The type goes straight into the path: for type "X" the URL is ApiUrl +
            // "/Classification/GetByType/X".
            var url = ApiUrl + $"/Classification/GetByType/{type}";
            HttpResponseMessage s = await GetAsync(url);
            var d = await s.Content.ReadAsAsync<Classification>();
            return d;
        }

        public async Task<Classification> Update(string token, Classification data)
        {
            SetToken(token);
            var url = ApiUrl + $"/Classification/Update";
            HttpResponseMessage s = await PostAsJsonAsync(url, data);
            // As with Create and GetImportClassifications, any non-success status yields null, so
            // a null result means the change was not accepted.
            if (!s.IsSuccessStatusCode)
            {
                return null;
            }
            var d = await s.Content.ReadAsAsync<Classification>();
            return d;
        }

        public async Task<Classification> Create(string token, Classification data)
        {
            SetToken(token);
            var url = ApiUrl + $"/Classification/Create";
            HttpResponseMessage s = await PostAsJsonAsync(url, data);
            if (!s.IsSuccessStatusCode)
            {
                return null;
            }
            var d = await s.Content.ReadAsAsync<Classification>();
            return d;

        }

        public async Task<List<ClassificationLookupItemsResult>> ClassificationLookup(string token, string search)
        {
            SetToken(token);
            var url = ApiUrl + "/Classification/Lookup";
            var request = new SearchRequest() { Search = search };
            HttpResponseMessage s = await PostAsJsonAsync(url, request);
            var d = await s.Content.ReadAsAsync<List<ClassificationLookupItemsResult>>();
            return d;
        }

        public async Task<List<ClassificationLookupItemsResult>> GetClassificationsAsyncAuth(string token, string filter = null)
        {
            SetToken(token);
            // Same URL pattern as GetClassificationsAsync, including the empty segment for a null
            // filter, but against GetAuth, and the body is read as lookup items rather than full
            // Classification objects.
            var url = ApiUrl + "/Classification/GetAuth/" + filter;
            HttpResponseMessage s = await GetAsync(url);
            var d = await s.Content.ReadAsAsync<List<ClassificationLookupItemsResult>>();
            return d;
        }
    }
}
