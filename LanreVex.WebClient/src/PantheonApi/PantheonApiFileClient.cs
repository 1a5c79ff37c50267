/*
 * Reads and updates file records through ApiUrl/File: each call sets the token, sends the request
 * and parses the body as the contract type without a status check.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiFileClient : PantheonApiBaseClient, IPantheonApiFileClient
    {
        private const string FileUrl = "File";

        public PantheonApiFileClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// Whatever PropertyHelper.GenerateProperties builds from the filter is appended directly
        /// after the File segment, with no slash or question mark added here.
        /// </summary>
        public async Task<PagedResult<PoaFile>> GetFilesAsync(string token, FileFilterRequest request)
        {
            SetToken(token);
            var results = await GetAsync($"{ApiUrl}/{FileUrl}{PropertyHelper.GenerateProperties(request)}");
            return await results.Content.ReadAsAsync<PagedResult<PoaFile>>();
        }

        public async Task<PoaFile> UpdateFileAsync(string token, UpdateFileRequest request)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/{FileUrl}/update-file", request);
            return await results.Content.ReadAsAsync<PoaFile>();

        }
    }
}
