using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// The class for performing all CRUD operations for the "User Template" page
    /// </summary>
    public class PantheonApiUserTemplateClient : PantheonApiBaseClient, IPantheonApiUserTemplateClient
    {
        public PantheonApiUserTemplateClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// Data on user templates are received <see cref="PaUserTemplate"/> by name
        /// </summary>
        /// <param name="token"></param>
        ///  <param name="name">Template name</param>
        /// <returns></returns>
        public async Task<List<UserTemplateData>> GetByNameAsync(string token, string name)
        {
            SetToken(token);

            // The name is a path segment and is not escaped.
            var response = await GetAsync($"{ApiUrl}/UserTemplate/GetByName/{name}");
            return await response.Content.ReadAsAsync<List<UserTemplateData>>();
        }

        /// <summary>
        /// Data on user templates are received <see cref="PaUserTemplate"/> by xml
        /// </summary>
        /// <param name="token"></param>
        ///  <param name="xml">User template in XML format</param>
        /// <returns></returns>
        public async Task<UserTemplateData> Create(string token, string xml)
        {
            SetToken(token);

            // The whole XML text goes, escaped, into one segment of the path of a GET; its length
            // still decides whether the address is accepted.
            var response = await GetAsync($"{ApiUrl}/UserTemplate/Create/{System.Uri.EscapeDataString(xml ?? string.Empty)}");
            return await response.Content.ReadAsAsync<UserTemplateData>();
        }
    }
}
