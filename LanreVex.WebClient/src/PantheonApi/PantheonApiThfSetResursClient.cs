/*
 * Reads resources and links documents to them under ApiUrl/HfSetResources, setting the caller's
 * token for each call. Resource lists and lookups are GETs with any key or worker in the path.
 * Document connections are removed by a GET carrying the document id, and added by a POST whose
 * body is that id alone, with the key in the path. Each reply is read as a list, a document
 * parameter set or a bool.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// The class for performing all CRUD operations on hairdressing resource.
    /// </summary>
    public class PantheonApiThfSetResursClient : PantheonApiBaseClient, IPantheonApiThfSetResursClient
    {
        public PantheonApiThfSetResursClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// Get Setting Recourse Hair.
        /// </summary>
        /// <param name="token"></param>
        /// <returns><see cref="PaSetResurs"/></returns>
        public async Task<IEnumerable<PaSetResurs>> Get(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/HfSetResources");
            return await response.Content.ReadAsAsync<IEnumerable<PaSetResurs>>();
        }

        /// <inheritdoc />
        public async Task<WoExDocumentParams> GetDocuentParamsByIdAsync(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/HfSetResources/GetDocumentParamsById/{acKey}");
            return await response.Content.ReadAsAsync<WoExDocumentParams>();
        }

        /// <inheritdoc />
        public async Task<bool> RemoveDocumentConnections(string token, int documentQId)
        {
            SetToken(token);
            // Removal is sent as a GET, not a DELETE, with the document id as the last path
            // segment.
            var response = await GetAsync($"{ApiUrl}/HfSetResources/RemoveDocumentConnections/{documentQId}");
            return await response.Content.ReadAsAsync<bool>();
        }

        /// <inheritdoc />
        public async Task<bool> AddDocumentConnections(string token, int documentQId, string acKey)
        {
            SetToken(token);
            // The integer is posted as the whole JSON body, a bare number such as 42, while acKey
            // sits in the path.
            var response = await PostAsJsonAsync($"{ApiUrl}/HfSetResources/AddDocumentConnections/{acKey}", documentQId);
            return await response.Content.ReadAsAsync<bool>();
        }

        /// <inheritdoc />
        public async Task<IEnumerable<SetResursLookup>> GetWorkersResources(string token, string acWorker = "")
        {
            SetToken(token);
            // With the default empty acWorker, the address ends in the bare segment
            // GetWorkersResources/, for example ApiUrl/HfSetResources/GetWorkersResources/.
            var response = await GetAsync($"{ApiUrl}/HfSetResources/GetWorkersResources/{acWorker}");
            return await response.Content.ReadAsAsync<IEnumerable<SetResursLookup>>();
        }

        public async Task<bool> CheckIfResursWorkerExists(string token, string acWorker = "")
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/HfSetResources/CheckIfResursWorkerExists/{acWorker}");
            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
