using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// PantheonAPI Municip Client
    /// </summary>
    public class PantheonApiMunicipClient : PantheonApiBaseClient, IPantheonApiMunicipClient
    {
        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public PantheonApiMunicipClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// Get all Municips by filter string
        /// <param name="token"></param>
        /// Authorization token
        /// <param name="search"></param>
        /// Filter string
        /// <returns>
        /// List of Contract Municip objects
        /// </returns>
        /// </summary>
        public async Task<List<PaMunicip>> GetFilteredAsync(string token, string search = "")
        {
            SetToken(token);
            // The default empty string sends "search=" with no value.
            var response = await GetAsync($"{ApiUrl}/Municip/GetFiltered?search={System.Uri.EscapeDataString(search ?? string.Empty)}");
            // Every status is read as a list of PaMunicip, so an error response body goes to the
            // JSON reader as if it were data.
            return await response.Content.ReadAsAsync<List<PaMunicip>>();
        }

        /// <summary>
        /// Get all Municips by id
        /// <param name="token"></param>
        /// Authorization token
        /// <param name="id"></param>
        /// Municip Id
        /// <returns>
        /// Contract Municip object
        /// </returns>
        /// </summary>
        public async Task<PaMunicip> GetByIdAsync(string token, string id)
        {
            SetToken(token);
            // The id is inserted as a path segment without escaping, so a '/' in it adds extra
            // segments to the route.
            var response = await GetAsync($"{ApiUrl}/Municip/GetById/{id}");
            return await response.Content.ReadAsAsync<PaMunicip>();
        }

        /// <summary>
        /// Get all Municips by name
        /// <param name="token"></param>
        /// Authorization token
        /// <param name="name"></param>
        /// Municip name
        /// <returns>
        /// Contract Municip object
        /// </returns>
        /// </summary>
        public async Task<PaMunicip> GetByNameAsync(string token, string name)
        {
            SetToken(token);
            // Names with spaces, slashes or '?' are not escaped here and change the path that is
            // requested.
            var response = await GetAsync($"{ApiUrl}/Municip/GetByName/{name}");
            return await response.Content.ReadAsAsync<PaMunicip>();
        }

        /// <summary>
        /// Get all Municips
        /// <param name="token"></param>
        /// Authorization token
        /// <returns>
        /// List of all Contract Municip objects
        /// </returns>
        /// </summary>
        public async Task<List<PaMunicip>> GetAllAsync(string token)
        {
            SetToken(token);
            // SetToken runs before each call, so the header carries the token passed to this call,
            // not one set earlier.
            var response = await GetAsync($"{ApiUrl}/Municip/GetAll");
            return await response.Content.ReadAsAsync<List<PaMunicip>>();
        }
    }
}
