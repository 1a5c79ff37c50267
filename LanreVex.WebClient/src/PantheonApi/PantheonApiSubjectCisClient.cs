/*
 * Reads subject records from the SubjectCis endpoints, either one record with the id in the path
 * or the whole list, after passing the token to SetToken.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiSubjectCisClient : PantheonApiBaseClient, IPantheonApiSubjectCisClient
    {
        public PantheonApiSubjectCisClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PaSubjectCis> GetByIdAsync(string token, string id)
        {
            SetToken(token);
            // Both methods call base.GetAsync because the class's own GetAsync(string token) also
            // takes a single string and would otherwise call itself.
            var response = await base.GetAsync($"{ApiUrl}/SubjectCis/{id}");
            return await response.Content.ReadAsAsync<PaSubjectCis>();
        }

        public async Task<System.Collections.Generic.List<PaSubjectCis>> GetAsync(string token)
        {
            SetToken(token);
            var response = await base.GetAsync($"{ApiUrl}/SubjectCis");
            return await response.Content.ReadAsAsync<System.Collections.Generic.List<PaSubjectCis>>();
        }
    }
}
