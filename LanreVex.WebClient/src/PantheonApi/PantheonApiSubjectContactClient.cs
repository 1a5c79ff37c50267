/*
 * Looks up a user's contact record and department name through the SubjectContact endpoints, with
 * the integer id placed in the path after the token is set.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiSubjectContactClient: PantheonApiBaseClient, IPantheonApiSubjectContactClient
    {
        public PantheonApiSubjectContactClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PaSubjectContact> GetByUserIdAsync(string token, int id)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/SubjectContact/{id}");
            return await response.Content.ReadAsAsync<PaSubjectContact>();

        }

        public async Task<string> GetUserDeparmentAsync(string token, int id)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/SubjectContact/{id}/department");

            // A non-success status yields null, so callers get null instead of the text of an
            // error body. On success the department is returned as raw text, not deserialized.
            if (!response.IsSuccessStatusCode)
                return null;

            var result = await response.Content.ReadAsStringAsync();
            return result;

        }
    }
}
