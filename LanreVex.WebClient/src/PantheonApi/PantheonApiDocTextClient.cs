/*
 * Client for DocText records: list, paged list, get by id or by document type, create, update and
 * remove. Each method calls SetToken with the caller's token, then sends a GET or JSON POST to a
 * path under ApiUrl and deserializes the reply; only GetByIdAsync checks the status code.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiDocTextClient : PantheonApiBaseClient, IPantheonApiDocTextClient
    {
        public PantheonApiDocTextClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<List<PaDocText>> GetAsync(string token)
        {
            SetToken(token);
            var url = ApiUrl + "/DocText";
            // The base qualifier is required: this class declares its own GetAsync(string), so an
            // unqualified GetAsync(url) would bind to that method and recurse instead of sending
            // the request.
            var s = await base.GetAsync(url);
            return await s.Content.ReadAsAsync<List<PaDocText>>();
        }

        public async Task<PagedResult<PaDocText>> GetListAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var url = ApiUrl + "/DocText/GetList";
            var s = await PostAsJsonAsync(url, data);
            return await s.Content.ReadAsAsync<PagedResult<PaDocText>>();
        }

        public async Task<string> CreateAsync(string token, PaDocText docText)
        {
            SetToken(token);
            var url = ApiUrl + "/DocText";
            // Returns the raw response text rather than a deserialized object, so whatever the
            // server writes, including an error body, reaches the caller as a string.
            return await (await PostAsJsonAsync(url, docText)).Content.ReadAsStringAsync();
        }

        public async Task<PaDocText> GetByIdAsync(string token, string id)
        {
            SetToken(token);
            var url = ApiUrl + "/DocText/GetById/" + id;
            var s = await base.GetAsync(url);
            if (!s.IsSuccessStatusCode)
            {
                // Any non-success status returns null, so callers cannot distinguish a missing
                // record from another failure.
                return null;
            }
            return await s.Content.ReadAsAsync<PaDocText>();
        }

        public async Task<PaDocText> UpdateAsync(string token, PaDocText docText)
        {
            SetToken(token);
            var url = ApiUrl + "/DocText/Update";
            return await (await PostAsJsonAsync(url, docText)).Content.ReadAsAsync<PaDocText>();
        }
        
        public async Task<List<PaDocText>> GetByDocTypeAsync(string token, string docType)
        {
            SetToken(token);
            var url = ApiUrl + "/DocText/GetByDocType/" + docType;
            var s = await base.GetAsync(url);
            return await s.Content.ReadAsAsync<List<PaDocText>>();
        }

        public async Task<DeleteResponse> Remove(string token, GetByIdRequest model)
        {
            SetToken(token);
            var url = ApiUrl + "/DocText/Remove";
            var s = await PostAsJsonAsync(url, model);
            var d = await s.Content.ReadAsAsync<DeleteResponse>();
            return d;
        }
    }
}
