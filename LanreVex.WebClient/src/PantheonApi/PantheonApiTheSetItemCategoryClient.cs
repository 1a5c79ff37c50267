/*
 * Wraps the service's SetItemCategory endpoints. Each method sets the token on the inherited base
 * client, sends a request to a path built from ApiUrl, and deserializes the response body. Because
 * the token is shared state on that base client, it must be set before each send. Lookups use GET,
 * while grid paging, create, update and remove POST a JSON body. The two classification calls
 * return null on a non-success status; the others read the body whatever the status.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed client for the SetItemCategory endpoints; every method sets the token first.
    /// </summary>
    public class PantheonApiTheSetItemCategoryClient : PantheonApiBaseClient, IPantheonApiTheSetItemCategoryClient
    {
        /// <summary>
        /// Passes the URL provider on to the base client; this class keeps no state of its own.
        /// </summary>
        public PantheonApiTheSetItemCategoryClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<List<PaSetItemCategory>> GetAsync(string token)
        {
            SetToken(token);
            // base.GetAsync is named explicitly because this class declares its own
            // GetAsync(string), which would otherwise be chosen.
            var response = await base.GetAsync($"{ApiUrl}/SetItemCategory");

            return await response.Content.ReadAsAsync<List<PaSetItemCategory>>();
        }

        /// <summary>
        /// Paging and filter criteria travel in the POST body, not the query string, and the body
        /// is read as a paged result whatever the status code.
        /// </summary>
        public async Task<PagedResult<PaSetItemCategory>> GetGridDataAsync(string token, PagedClassificationRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SetItemCategory/GetGridData", data);

            return await response.Content.ReadAsAsync<PagedResult<PaSetItemCategory>>();
        }

        /// <summary>
        /// A null search becomes an empty string, so the request URL ends with "GetFiltered/".
        /// </summary>
        public async Task<List<PaSetItemCategory>> GetFilteredAsync(string token, string search)
        {
            SetToken(token);
            // search is escaped, so characters such as '/' or '?' stay within the path segment.
            var response = await base.GetAsync($"{ApiUrl}/SetItemCategory/GetFiltered/{Uri.EscapeDataString(search ?? string.Empty)}");

            return await response.Content.ReadAsAsync<List<PaSetItemCategory>>();
        }

        /// <summary>
        /// The result is the boolean parsed from the body, so a non-JSON error body fails to parse
        /// rather than yielding false.
        /// </summary>
        public async Task<bool> CheckIfCategoryExistsAsync(string token, string name)
        {
            SetToken(token);
            // name is escaped, so characters such as '/' or '?' stay within the path segment.
            var response = await base.GetAsync($"{ApiUrl}/SetItemCategory/CheckIfCategoryExists/{Uri.EscapeDataString(name ?? string.Empty)}");

            return await response.Content.ReadAsAsync<bool>();
        }

        /// <summary>
        /// Create and update both POST to separate named actions and return the entity as the
        /// service sends it back.
        /// </summary>
        public async Task<PaSetItemCategory> CreateAsync(string token, PaSetItemCategory itemCategory)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SetItemCategory/Create", itemCategory);

            return await response.Content.ReadAsAsync<PaSetItemCategory>();
        }

        public async Task<PaSetItemCategory> UpdateAsync(string token, PaSetItemCategory itemCategory)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SetItemCategory/Update", itemCategory);

            return await response.Content.ReadAsAsync<PaSetItemCategory>();
        }

        /// <summary>
        /// The id is inserted unescaped, unlike search and name, so it must already be a valid path
        /// segment.
        /// </summary>
        public async Task<PaSetItemCategory> GetByIdAsync(string token, string id)
        {
            SetToken(token);
            var response = await base.GetAsync($"{ApiUrl}/SetItemCategory/GetById/{id}");

            return await response.Content.ReadAsAsync<PaSetItemCategory>();
        }

        public async Task<List<PaSetItemCategory>> GetIdentPrimaryClassifAsync(string token)
        {
            SetToken(token);
            var response = await base.GetAsync($"{ApiUrl}/SetItemCategory/GetIdentPrimaryClassification");
            // Null on failure lets callers tell a failed request from an empty list.
            return response.IsSuccessStatusCode ? await response.Content.ReadAsAsync<List<PaSetItemCategory>>() : null;
        }

        public async Task<List<PaSetItemCategory>> GetIdentSocendaryClassifAsync(string token)
        {
            SetToken(token);
            var response = await base.GetAsync($"{ApiUrl}/SetItemCategory/GetIdentSecondaryClassification");
            // Follows the same null-on-failure rule as the primary classification call.
            return response.IsSuccessStatusCode ? await response.Content.ReadAsAsync<List<PaSetItemCategory>>() : null;
        }

        /// <summary>
        /// Removal POSTs a GetByIdRequest body instead of using HTTP DELETE, and the outcome is
        /// read from the DeleteResponse body, not the status code.
        /// </summary>
        public async Task<DeleteResponse> Remove(string token, GetByIdRequest model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SetItemCategory/Remove", model);
            return await response.Content.ReadAsAsync<DeleteResponse>();
        }
    }
}
