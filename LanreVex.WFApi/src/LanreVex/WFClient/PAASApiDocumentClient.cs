using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using LanreVex.WFClient.PantheonApi;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WFClient
{
    /// <summary>
    /// Calls {api url}/{domain}/... of the signed-in user's PaaS API, as WFApiPrintingClient does;
    /// a file travels as the raw request body.
    /// </summary>
    public class PAASApiDocumentClient : WFApiBaseClientPaas, IPAASApiDocumentClient
    {
        public PAASApiDocumentClient(IHttpContextAccessor httpContext)
            : base(httpContext)
        {
        }

        public Task<CreateDocumentResponse> CreateNewDocument(WFApiData auth, CreateDocumentRequest data)
            => Post<CreateDocumentResponse>(auth, "process/CreateDocument/wait" + PropertyHelper.GenerateProperties(data), null);

        public Task<CreateAttachmentResponse> CreateNewAttachment(WFApiData auth, CreateAttachmentRequest data, byte[] file)
            => Post<CreateAttachmentResponse>(auth, "process/CreateAttachment/wait" + PropertyHelper.GenerateProperties(data), file);

        public Task<CreateAttachmentResponse> UpdateAttachment(WFApiData auth, UpdateAttachmentRequest data, byte[] file)
            => Post<CreateAttachmentResponse>(auth, "process/UpdateAttachment/wait" + PropertyHelper.GenerateProperties(data), file);

        public async Task<bool> DeleteDocumentAttachment(WFApiData auth, DocumentPrintingRequest data)
        {
            SetAuthentication(auth, true);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/DeleteAttachment/wait{PropertyHelper.GenerateProperties(data)}", null);
            return response.IsSuccessStatusCode;
        }

        public Task<DocumentAttachmentsResponse> GetDocumentAttachments(WFApiData auth, string documentKey)
            => Get<DocumentAttachmentsResponse>(auth, "process/DocumentAttachments/wait?DocumentKey=" + documentKey);

        public async Task<PrintingErrorResponse> GetDocumentAttachmentPrint(WFApiData auth, DocumentPrintingRequest data)
        {
            SetAuthentication(auth, true);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/printing/waitfile{PropertyHelper.GenerateProperties(data)}", null);
            if (!response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<PrintingErrorResponse>(await response.Content.ReadAsStringAsync());
            }
            return new PrintingErrorResponse { Stream = await response.Content.ReadAsByteArrayAsync() };
        }

        public Task<GetMetaDataResponse> GetMetaData(WFApiData auth, string lookupType)
            => Get<GetMetaDataResponse>(auth, "metadata/" + lookupType);

        public Task<RegisterWorkplaceCashResponse> RegisterWorkplaceCash(WFApiData auth, RegisterWorkPlaceCashRequest data)
            => Post<RegisterWorkplaceCashResponse>(auth, "process/registerWorkplaceCash/wait" + PropertyHelper.GenerateProperties(data), null);

        public async Task<bool> Echo(WFApiData auth)
        {
            var response = await Get<FiscalizationEchoResponse>(auth, "process/FiscalizationEcho/wait");
            return response != null && response.Result;
        }

        public async Task<UpdateInfoResponse> UpdateInfo(WFApiData auth, string paasApiURL)
        {
            SetApiURL(paasApiURL);
            SetAuthentication(auth);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/UpdateInfo", null);
            return JsonConvert.DeserializeObject<UpdateInfoResponse>(await response.Content.ReadAsStringAsync());
        }

        public Task<UpdateTaxRatesResponse> UpdateTaxRates(WFApiData auth)
            => Post<UpdateTaxRatesResponse>(auth, "process/UpdateTaxRates/wait", null);

        private async Task<T> Post<T>(WFApiData auth, string path, byte[] body)
        {
            SetAuthentication(auth, true);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/{path}", body != null ? new ByteArrayContent(body) : null);
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }

        private async Task<T> Get<T>(WFApiData auth, string path)
        {
            SetAuthentication(auth, true);
            var response = await _client.GetAsync($"{_apiUrl}/{auth.Domain}/{path}");
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }
    }
}
