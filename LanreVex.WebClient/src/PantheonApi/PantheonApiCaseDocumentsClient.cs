/*
 * Wraps the remote Web API's CaseDocuments endpoints for listing, reading, updating, deleting and
 * creating documents from templates. Each method calls SetToken with the caller's token before its
 * request. The list request builds its query string with PropertyHelper.GenerateProperties, while
 * ids go into the path. Most methods deserialize the response body into the return type;
 * UpdateDocument returns the raw response and DeleteParams only reports success.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiCaseDocumentsClient : PantheonApiBaseClient, IPantheonApiCaseDocumentsClient
    {
        public PantheonApiCaseDocumentsClient(Interfaces.IApiUrlProvider apiUrlProvider)
            : base(apiUrlProvider)
        {
        }

        public async Task<PagedResult<PaDocument>> GetDocumentsAsync(string token, DocumentsListRequest data)
        {
            SetToken(token);

            // GenerateProperties returns null for a null request and an empty string for a type
            // with no properties. Both concatenate as nothing, giving the bare /CaseDocuments URL.
            // Otherwise the result starts with "?".
            var response = await GetAsync(ApiUrl + "/CaseDocuments" + PropertyHelper.GenerateProperties(data));

            return await response.Content.ReadAsAsync<PagedResult<PaDocument>>();
        }

        public async Task<PaDocument> GetDocumentByQIdAsync(string token, int qId)
        {
            try
            {
                SetToken(token);

                var response = await GetAsync(string.Format("{0}/CaseDocuments/GetByQId/{1}", ApiUrl, qId));

                return await response.Content.ReadAsAsync<PaDocument>();
            }
            catch (TaskCanceledException)
            {
                return null;
            }
        }

        public async Task<HttpResponseMessage> UpdateDocument(string token, PaDocument document)
        {
            SetToken(token);

            // The response is returned as is, so the caller must check its status and read the
            // body itself.
            return await this.PostAsJsonAsync(ApiUrl + "/CaseDocuments/Update", document);
        }

        public async Task<DeleteResponse> DeleteDocument(string token, int docId)
        {
            SetToken(token);

            // Deletion goes through an HTTP GET with the id in the path.
            var response = await GetAsync(string.Format("{0}/CaseDocuments/Delete/{1}", ApiUrl, docId));

            return await response.Content.ReadAsAsync<DeleteResponse>();
        }

        public async Task<bool> DeleteParams(string token, DeleteDocumentsParam data)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync(ApiUrl + "/CaseDocuments/DeleteParams", data);

            // Only the status code is reported; the response body is never read.
            return response.IsSuccessStatusCode;
        }

        public async Task<ThemisTemplates> GetDocumentTemplatesAsync(string token)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/CaseDocuments/GetDocumentTemplates");

            return await response.Content.ReadAsAsync<ThemisTemplates>();
        }

        public async Task<PaDocumentCreateResult> CreateDocumentFromTemplateAsync(string token, CreateDocumentFromTemplateRequest request)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync(ApiUrl + "/CaseDocuments/CreateDocumentFromTemplate", request);

            return await response.Content.ReadAsAsync<PaDocumentCreateResult>();
        }

        public async Task<List<PaTaskMetadata>> GetMetadataByClassificationId(string token, int classificationQId)
        {
            SetToken(token);

            // The classification id is placed in the path segment after the hyphenated route name.
            var response = await GetAsync(string.Format("{0}/CaseDocuments/get-metadata-by-classification/{1}", ApiUrl, classificationQId));

            return await response.Content.ReadAsAsync<List<PaTaskMetadata>>();
        }
    }
}
