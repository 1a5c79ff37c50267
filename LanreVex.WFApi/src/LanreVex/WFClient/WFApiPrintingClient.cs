/*
 * Wraps a remote workflow HTTP service for fiscalizing, printing and running workflows on
 * documents. Each method first calls SetAuthentication on the shared client using the caller's
 * WFApiData. It then builds a URL from the inherited _apiUrl, the auth domain and a process route,
 * sends the request and turns the response into a contract object. Most request fields travel in
 * the query string produced by PropertyHelper.GenerateProperties; only the signature-printing
 * calls and the multi-document workflow send a body. Printing calls return file bytes on success
 * and parsed error details on failure.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using LanreVex.WFClient.PantheonApi;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace LanreVex.WFClient
{
    public class WFApiPrintingClient : WFApiBaseClientPaas, IWFApiPrintingClient
    {
        private readonly IHttpContextAccessor _httpContext;
        /// <summary>
        /// The accessor is passed to the base class, which holds the _client and _apiUrl used by
        /// every method below.
        /// </summary>
        public WFApiPrintingClient(IHttpContextAccessor httpContext)
            : base(httpContext)
        {
            _httpContext = httpContext;
        }
        /// <summary>
        /// Sends every property of the request through GenerateProperties and deserializes the body
        /// whatever the status code is.
        /// </summary>
        public async Task<FiscalizationPaasResponse> FiscalizeInvoice(WFApiData auth, FiscalizationRequest data)
        {
            SetAuthentication(auth, true);
            return JsonConvert.DeserializeObject<FiscalizationPaasResponse>(await (await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/fiscalize/wait{PropertyHelper.GenerateProperties(data)}", null))
               .Content.ReadAsStringAsync()); 
        }
        /// <summary>
        /// Only DocumentKey and IsTip are sent, written into the query by hand. For example, a key
        /// of ABC with IsTip true gives "?DocumentKey=ABC&amp;IsTip=True", because a bool
        /// interpolates as True or False.
        /// </summary>
        public async Task<FiscalizationPaasResponse> RefiscalizeInvoice(WFApiData auth, FiscalizationRequest data)
        {
            SetAuthentication(auth, true);
            return JsonConvert.DeserializeObject<FiscalizationPaasResponse>(await (await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/ConformPrefiscalized/wait" + $"?DocumentKey={data.DocumentKey}&IsTip={data.IsTip}", null))
                .Content.ReadAsStringAsync());
        }
        /// <summary>
        /// Leaves parsing to the caller: it returns the raw response text on a success status and
        /// null on any other status.
        /// </summary>
        public async Task<string> IssueInvoice(WFApiData auth, FiscalizationRequest data)
        {
            SetAuthentication(auth, true);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/IssueJSON/wait{PropertyHelper.GenerateProperties(data)}", null);
            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsStringAsync();
            return null;
        }
        public async Task<RegisterWorkplaceResponse> RegisterWorkplace(WFApiData auth, RegisterWorkplaceRequest data)
        {
            // Calls SetAuthentication without the second argument, unlike most methods here.
            // FiscWorkplaceId is sent as the WorkplaceId query parameter.
            SetAuthentication(auth);
            return JsonConvert.DeserializeObject<RegisterWorkplaceResponse>(await (await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/registerWorkplace/wait" +
                $"?WorkplaceId={data.FiscWorkplaceId}", null)).Content.ReadAsStringAsync());
        }

        /// <summary>
        /// The waitfile route answers with the file itself, so success and failure are read
        /// differently below.
        /// </summary>
        public async Task<PrintingErrorResponse> GetPrint(WFApiData auth, PrintingRequest data)
        {
            SetAuthentication(auth, true);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/printing/waitfile{PropertyHelper.GenerateProperties(data)}", null);
            var contentResult = new PrintingErrorResponse();
            if (!response.IsSuccessStatusCode)
            {
                contentResult = JsonConvert.DeserializeObject<PrintingErrorResponse>(await response.Content.ReadAsStringAsync());
                // The Error text may hold a message prefix followed by a JSON object. Cutting at
                // the first "{" removes the prefix, so "Failed: {\"a\":1}" becomes "{\"a\":1}"
                // before it is deserialized into PrintingError.
                if (contentResult.Error != null && contentResult.Error.Contains("{"))
                {
                    contentResult.PrintingError = JsonConvert.DeserializeObject<PrintingError>(contentResult.Error.Substring(contentResult.Error.IndexOf("{")));
                }
                // Extended is parsed the same way into ExtendedError, so a response can carry both
                // PrintingError and ExtendedError at once.
                if (contentResult.Extended != null && contentResult.Extended.Contains("{"))
                {
                    contentResult.ExtendedError = JsonConvert.DeserializeObject<PrintingError>(contentResult.Extended.Substring(contentResult.Extended.IndexOf("{")));
                }
            }
            else
            {
                // On success the new response object carries only Stream; its error fields keep
                // their defaults.
                contentResult.Stream = await response.Content.ReadAsByteArrayAsync();
            }
            return contentResult;
        }
        /// <summary>
        /// Same flow as the overload above, except that Signature is posted as a raw byte body when
        /// present and no body is sent when it is null.
        /// </summary>
        public async Task<PrintingErrorResponse> GetPrint(WFApiData auth, PrintingSignatureRequest data)
        {
            SetAuthentication(auth, true);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/printing/waitfile{PropertyHelper.GenerateProperties(data)}", data.Signature != null ? new ByteArrayContent(data.Signature) : null);
            var contentResult = new PrintingErrorResponse();
            if (!response.IsSuccessStatusCode)
            {
                contentResult = JsonConvert.DeserializeObject<PrintingErrorResponse>(await response.Content.ReadAsStringAsync());
                if (contentResult.Error != null && contentResult.Error.Contains("{"))
                {
                    contentResult.PrintingError = JsonConvert.DeserializeObject<PrintingError>(contentResult.Error.Substring(contentResult.Error.IndexOf("{")));
                }
                if (contentResult.Extended != null && contentResult.Extended.Contains("{"))
                {
                    contentResult.ExtendedError = JsonConvert.DeserializeObject<PrintingError>(contentResult.Extended.Substring(contentResult.Extended.IndexOf("{")));
                }
            }
            else
            {
                contentResult.Stream = await response.Content.ReadAsByteArrayAsync();
            }
            return contentResult;
        }

        /// <summary>
        /// The signature comes as a separate argument instead of a field on the request.
        /// </summary>
        public async Task<PrintingErrorResponse> GetPrintByAcKey(WFApiData auth, PrintingAcKeyRequest data, byte[] Signature)
        {
            SetAuthentication(auth, true);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/printing/waitfile{PropertyHelper.GenerateProperties(data)}", Signature != null ? new ByteArrayContent(Signature) : null);
            var contentResult = new PrintingErrorResponse();
            if (!response.IsSuccessStatusCode)
            {
                var jsonRes = await response.Content.ReadAsStringAsync();
                contentResult = JsonConvert.DeserializeObject<PrintingErrorResponse>(jsonRes);
                // Instead of cutting JSON out of the Error text, the whole body is parsed again as
                // PrintingError, but only when Error is set and the raw text contains "buttons".
                if (contentResult.Error != null && jsonRes.Contains("buttons"))
                {
                    contentResult.PrintingError = JsonConvert.DeserializeObject<PrintingError>(jsonRes);
                }
            }
            else
            {
                contentResult.Stream = await response.Content.ReadAsByteArrayAsync();
            }
            return contentResult;
        }

        /// <summary>
        /// Only the status code matters: true for success, false otherwise, and the body is never
        /// read. ConfigureAwait(false) lets the continuation run without the captured context.
        /// </summary>
        public async Task<bool> PreparePantheon(WFApiData auth, PreparePantheonRequest data)
        {
            SetAuthentication(auth, true);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/preparePantheon{PropertyHelper.GenerateProperties(data)}", null).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Passes only when the HTTP call succeeds and the payload reports Result true with an
        /// empty or null Error.
        /// </summary>
        public async Task<bool> CheckFiscConnection(WFApiData auth, string docType)
        {
            SetAuthentication(auth);
            var response = await _client.GetAsync($"{_apiUrl}/{auth.Domain}/process/CheckFiscConnection/wait?FiscDocumentType={docType}");
            if (!response.IsSuccessStatusCode)
            {
                return false;
            }

            var payload = JsonConvert.DeserializeObject<CheckFiscConnectionResponse>(await response.Content.ReadAsStringAsync());
            return payload.Result && string.IsNullOrEmpty(payload.Error);
        }

        /// <summary>
        /// Uses the "wait" route rather than "waitfile", so the body is always JSON and is parsed
        /// without checking the status code. PrintingError is filled under the same "buttons" rule
        /// as GetPrintByAcKey.
        /// </summary>
        public async Task<PrintingErrorResponse> SendToDocumentation(WFApiData auth, LanreVex.WFApi.Contracts.SendToDocumentationRequest data)
        {
            SetAuthentication(auth, true);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/printing/wait{PropertyHelper.GenerateProperties(data)}", null);
            var contentResult = new PrintingErrorResponse();
            var jsonResult = await response.Content.ReadAsStringAsync();
            contentResult = JsonConvert.DeserializeObject<PrintingErrorResponse>(jsonResult);
            if (contentResult.Error != null && jsonResult.Contains("buttons"))
            {
                contentResult.PrintingError = JsonConvert.DeserializeObject<PrintingError>(jsonResult);
            }

            return contentResult;
        }

        /// <summary>
        /// The identifier is sent as WorkflowKey, with a fixed MaxDuration of 300 added to the
        /// query.
        /// </summary>
        public async Task<SendEInvoiceResponse> RunWorkflowByIdentify(WFApiData auth, int identify)
        {
            SetAuthentication(auth, true);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/workflow/wait?" +
                        $"WorkflowKey={identify}&MaxDuration=300", null);

            return JsonConvert.DeserializeObject<SendEInvoiceResponse>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Same workflow route, but every query parameter comes from the InvoiceWF properties.
        /// </summary>
        public async Task<SendEInvoiceResponse> RunInvoiceWorkflow(WFApiData auth, InvoiceWF data)
        {
            SetAuthentication(auth, true);
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/workflow/wait{PropertyHelper.GenerateProperties(data)}", null);

            return JsonConvert.DeserializeObject<SendEInvoiceResponse>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// The anonymous object lets GenerateProperties build the query from documentId and
        /// workflowId; this route is called with GET here.
        /// </summary>
        public async Task<WorkflowForDocumentResponse> RunWorkflowForDocument(WFApiData auth, int? documentId, int workflowId)
        {
            SetAuthentication(auth, true);
            var req = new { documentId = documentId, workflowId = workflowId };
            var response = await _client.GetAsync($"{_apiUrl}/{auth.Domain}/process/DocumentRunWorkflow/wait{PropertyHelper.GenerateProperties(req)}");

            return JsonConvert.DeserializeObject<WorkflowForDocumentResponse>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Posts a list of documents as a JSON table body, while the workflow id travels in the
        /// query.
        /// </summary>
        public async Task<WorkflowForDocumentResponse> RunWorkflowForDocuments(WFApiData auth, int workflowId, List<WorkflowForDocumentItems> items, string database)
        {
            SetAuthentication(auth, true);
            var req = new { WorkflowId = workflowId };
            var itemsString = new List<object[]>();
            foreach (var item in items)
            {
                // Each row's value order must match _headers. The database name is repeated on
                // every row, so two items give two rows that both end with the same database
                // value.
                itemsString.Add(new object[] { item.anDocumentQId, item.acFormName, item.acPermission, item.acMarked, database });
            }
            // The table has a name, a header array and rows of values, nested under LMN_Documents.
            var dataString = new
            {
                LMN_Documents = new
                {
                    _name = "lMN_Documents",
                    _headers = new string[] { "anDocumentQId", "acFormName", "acPermission", "acMarked", "acDataBaseName" },
                    _items = itemsString
                }
            };
            // System.Text.Json with default options keeps the anonymous property names exactly as
            // written, including the LMN_Documents casing and the leading underscores.
            var stringContent = new StringContent(System.Text.Json.JsonSerializer.Serialize(dataString, new JsonSerializerOptions { WriteIndented = true }), System.Text.Encoding.UTF8, "application/json");
            var response = await _client.PostAsync($"{_apiUrl}/{auth.Domain}/process/DocumentRunWorkflow/wait{PropertyHelper.GenerateProperties(req)}", stringContent);

            return JsonConvert.DeserializeObject<WorkflowForDocumentResponse>(await response.Content.ReadAsStringAsync());
        }
    }
}
