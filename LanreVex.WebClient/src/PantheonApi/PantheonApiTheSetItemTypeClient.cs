/*
 * Wraps the SetItemType endpoints under ApiUrl for reading, searching, paging, creating, updating
 * and removing set item types. Each method passes the token to SetToken first, then sends a GET or
 * a JSON POST and deserializes the body.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiTheSetItemTypeClient : PantheonApiBaseClient, IPantheonApiTheSetItemTypeClient
    {
        public PantheonApiTheSetItemTypeClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// This method takes a single string, so inside the class an unqualified GetAsync(url)
        /// would resolve to it and recurse with the URL as the token; every GET here therefore
        /// calls base.GetAsync.
        /// </summary>
        public async Task<List<PaSetItemType>> GetAsync(string token)
        {
            SetToken(token);

            return await (await base.GetAsync($"{ApiUrl}/SetItemType")).Content.ReadAsAsync<List<PaSetItemType>>();
        }

        public async Task<PagedResult<PaSetItemType>> GetGridDataAsync(string token, PagedRequest data)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItemType/GetGridData", data)).Content.ReadAsAsync<PagedResult<PaSetItemType>>();
        }

        public async Task<List<PaSetItemType>> GetFilteredAsync(string token, string search)
        {
            SetToken(token);

            // A null search becomes empty, and the term is escaped as one path segment: "a b/c" is
            // sent as "a%20b%2Fc".
            return await (await base.GetAsync($"{ApiUrl}/SetItemType/GetFiltered/" + System.Uri.EscapeDataString(search ?? string.Empty))).Content.ReadAsAsync<List<PaSetItemType>>();
        }

        public async Task<PaSetItemType> CreateAsync(string token, PaSetItemType itemType)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItemType/Create", itemType)).Content.ReadAsAsync<PaSetItemType>();
        }

        public async Task<PaSetItemType> UpdateAsync(string token, PaSetItemType itemType)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItemType/Update", itemType)).Content.ReadAsAsync<PaSetItemType>();
        }

        public async Task<PaSetItemType> GetByIdAsync(string token, string id)
        {
            SetToken(token);

            // This is the only call in the class that checks the status: a non-success response
            // yields null instead of reading the body. The id goes into the path unescaped.
            var setItemResponse = await base.GetAsync($"{ApiUrl}/SetItemType/{id}");

            if (!setItemResponse.IsSuccessStatusCode)
            {
                return null;
            }

            return await setItemResponse.Content.ReadAsAsync<PaSetItemType>();
        }

        public async Task<List<PaSetItemType>> GetGoodsAsync(string token)
        {
            SetToken(token);

            return await (await base.GetAsync($"{ApiUrl}/SetItemType/GetGoods")).Content.ReadAsAsync<List<PaSetItemType>>();
        }

        /// <summary>
        /// Removal is a POST carrying the id request as JSON, not an HTTP DELETE.
        /// </summary>
        public async Task<DeleteResponse> Remove(string token, GetByIdRequest model)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItemType/Remove", model)).Content.ReadAsAsync<DeleteResponse>();
        }
    }
}
