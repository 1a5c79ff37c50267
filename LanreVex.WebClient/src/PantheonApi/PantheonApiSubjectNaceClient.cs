using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// The class for performing all CRUD operations as a SUBJECTS pages
    /// </summary>
    public class PantheonApiSubjectNaceClient : PantheonApiBaseClient, IPantheonApiSubjectNaceClient
    {
        public PantheonApiSubjectNaceClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// Takes <see cref="PaSubjectNace"/> on id
        /// </summary>
        /// <param name="token"></param>
        /// <param name="id">Identifier</param>
        /// <returns></returns>
        public async Task<PaSubjectNace> GetByIdAsync(string token, string id)
        {
            SetToken(token);
            // The id is put into the path unescaped.
            var response = await GetAsync($"{ApiUrl}/SubjectNace/{id}");
            return await response.Content.ReadAsAsync<PaSubjectNace>();
        }

        /// <summary>
        /// Takes <see cref="PaSubjectNace"/> on list
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<List<PaSubjectNace>> GetSubjectsAsync(string token)
        {
            SetToken(token);
            // Reads the full list with no paging.
            var response = await GetAsync($"{ApiUrl}/SubjectNace");
            return await response.Content.ReadAsAsync<List<PaSubjectNace>>();
        }
    }
}
