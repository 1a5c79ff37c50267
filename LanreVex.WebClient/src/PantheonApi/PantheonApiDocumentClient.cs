/*
 * Wraps the WebApi's document, case-document and attachment endpoints in async methods that each
 * take the caller's access token along with route or body values. Every method follows the same
 * path: SetToken, build a URL from ApiUrl plus a route, send it with GET, POST or DELETE, then
 * turn the response into a result. That result is either the body deserialized through
 * ReadAsAsync, the raw body text, or just IsSuccessStatusCode. Because each call sets its own
 * token immediately before its request, no method depends on a token or on call order from an
 * earlier call.
 */
#pragma warning disable CS1591
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
	/// <summary>
	/// Typed client for the document endpoints under ApiUrl + "/Document", and under "/CaseDocuments"
	/// and "/v2/documentation" where the WebApi holds them. Each method sets the caller's token before
	/// sending, so every request carries the access token passed in for that call.
	/// </summary>
	public class PantheonApiDocumentClient : PantheonApiBaseClient, IPantheonApiDocumentClient
	{
		public PantheonApiDocumentClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
		{
		}

		public async Task<PagedResult<PaDocument>> GetDocumentsAsync(string token, DocumentsListRequest data)
		{
			SetToken(token);
			// The request object is turned into a suffix by PropertyHelper.GenerateProperties and
			// appended straight after "/Document/Get". The paged result is then deserialized from
			// the body without checking the status code.
			var response = await GetAsync(ApiUrl + "/Document/Get" + PropertyHelper.GenerateProperties(data));
			var docs = await response.Content.ReadAsAsync<PagedResult<PaDocument>>();
			return docs;
		}

		public async Task<PaDocument> GetDocumentByIdAsync(string token, string acKey)
		{
			// Only these two lookups catch TaskCanceledException, which HttpClient raises on
			// timeout or cancellation. Callers therefore get null in that case, while other
			// failures still propagate.
			try
			{
				SetToken(token);
				var response = await GetAsync($"{ApiUrl}/Document/GetById/{acKey}");
				var doc = await response.Content.ReadAsAsync<PaDocument>();
				return doc;
			}
			catch (TaskCanceledException)
			{
				return null;
			}

		}

		public async Task<PaDocument> GetDocumentByQIdAsync(string token, int qId)
		{
			try
			{
				SetToken(token);
				var response = await GetAsync($"{ApiUrl}/CaseDocuments/GetByQId/{qId}");
				var doc = await response.Content.ReadAsAsync<PaDocument>();
				return doc;
			}
			catch (TaskCanceledException)
			{
				return null;
			}
		}

		public async Task<List<PaFile>> GetAttachmentsForDocumentAsync(string token, int qid)
		{
			SetToken(token);
			var response = await GetAsync($"{ApiUrl}/v2/documentation/document-attachment/list/{qid}");
			var attachments = await response.Content.ReadAsAsync<List<PaFile>>();
			return attachments;
		}

		public async Task ConfirmDocuments(string token, DocumentsConfirmRequest ids)
		{
			SetToken(token);
			// The response is not read, so the task completes once the POST returns, whatever its
			// status.
			await this.PostAsJsonAsync(ApiUrl + "/Document/ConfirmDocuments", ids);
		}

		public async Task<HttpResponseMessage> UpdateDocument(string token, PaDocument document)
		{
			SetToken(token);
			// The raw HttpResponseMessage is handed back, leaving it to the caller to check the
			// status and read any body.
			return await this.PostAsJsonAsync(ApiUrl + "/Document/Update", document);
		}

		public async Task<DeleteResponse> DeleteDocument(string token, int docId)
		{
			SetToken(token);
			// Deletion here is a GET request to the CaseDocuments route, and the body is parsed as
			// a DeleteResponse.
			var response = await GetAsync($"{ApiUrl}/CaseDocuments/Delete/{docId}");
			var data = await response.Content.ReadAsAsync<DeleteResponse>();
			return data;
		}

		public async Task<bool> DeleteParam(string token, int docId, bool isDeleted)
		{
			SetToken(token);
			// The interpolated bool formats as "True" or "False". For example, docId 7 with
			// isDeleted true requests ".../Document/DeleteParam/7/True". Only the success status
			// is reported, and the body is ignored.
			var response = await GetAsync($"{ApiUrl}/Document/DeleteParam/{docId}/{isDeleted}");
			return response.IsSuccessStatusCode;
		}

		public async Task<bool> DeleteParams(string token, DeleteDocumentsParam data)
		{
			SetToken(token);
			var response = await this.PostAsJsonAsync(ApiUrl + "/CaseDocuments/DeleteParams", data);
			return response.IsSuccessStatusCode;
		}

		public async Task<PaDocumentCreateResult> CreateDocument(string token, PaDocument document)
		{
			SetToken(token);
			var response = await this.PostAsJsonAsync(ApiUrl + "/Document/Create", document);
			var data = await response.Content.ReadAsAsync<PaDocumentCreateResult>();

			return data;
		}

		public async Task<PaDocumentCreateResult> RunWorkflowAsync(string token, int qId)
		{
			SetToken(token);
			// The cast to object gives the generic PostAsJsonAsync a type for T, since a bare null
			// cannot be inferred. qId travels in the query string, and the JSON body is null.
			var response = await this.PostAsJsonAsync($"{ApiUrl}/Document/RunWorkflow?qId={qId}", (object)null);
			var data = await response.Content.ReadAsAsync<PaDocumentCreateResult>();


			return data;
		}

		public async Task<string> GetNewAcKey(string token)
		{
			SetToken(token);
			var response = await GetAsync(ApiUrl + "/Document/GetNewAcKey");
			// The body text is returned as-is with no JSON decoding, so any quotes or whitespace
			// the server writes stay in the key.
			var searchResult = await response.Content.ReadAsStringAsync();

			return searchResult;
		}

		public async Task<AttachmentDownloadResponse> GetAttachmentByteAsync(string token, AttachmentDownloadViewModel data)
		{
			SetToken(token);
			var response = await this.PostAsJsonAsync(ApiUrl + "/Document/GetAttachmentByte", data);
			var searchResult = await response.Content.ReadAsAsync<AttachmentDownloadResponse>();

			return searchResult;
		}

		public async Task<bool> DeleteAttachmentAsync(string token, int docKey, int attachId)
		{
			SetToken(token);
			// Unlike the other removals, this uses the HTTP DELETE verb, and the outcome is read
			// from a JSON boolean in the body rather than from the status code.
			var response = await DeleteAsync($"{ApiUrl}/v2/documentation/document-attachment/{docKey}/{attachId}");
			var searchResult = await response.Content.ReadAsAsync<bool>();

			return searchResult;
		}

		public async Task<AttachmentCreateResponse> CreateNewAttachmentAsync(string token, PaFile file)
		{
			SetToken(token);
			var response = await this.PostAsJsonAsync(ApiUrl + "/Document/CreateNewAttachment", file);
			var searchResult = await response.Content.ReadAsAsync<AttachmentCreateResponse>();

			return searchResult;
		}

		public async Task<string> AddMoveLink(string token, string acKey)
		{
			SetToken(token);
			// The returned string is the raw response text, exactly as with GetNewAcKey.
			var response = await GetAsync(ApiUrl + "/Document/AddMoveLink/" + acKey);
			var searchResult = await response.Content.ReadAsStringAsync();

			return searchResult;
		}

		public async Task<PaDocumentCreateResult> SendEInvoice(string token, SendEInvoiceRequest data)
		{
			SetToken(token);
			var response = await this.PostAsJsonAsync(ApiUrl + "/Document/SendEInvoice", data);
			var createResult = await response.Content.ReadAsAsync<PaDocumentCreateResult>();

			return createResult;
		}

		public async Task<PaasPrintingErrorResponse> PAASPrintDocument(string token, int docKey, int attachId)
		{
			SetToken(token);
			// Although this triggers printing, it is a GET request, and any problem is reported
			// through the deserialized PaasPrintingErrorResponse rather than by an exception.
			var response = await GetAsync($"{ApiUrl}/Document/PAASPrintDocument/{docKey}/{attachId}");
			var data = await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();
			return data;
		}

		public async Task<List<DocumentConnection>> GetDocumentConnections(string token, string acKey, bool searchByLnkKey = false)
		{
			SetToken(token);
			// With the default searchByLnkKey, the final segment is "False". Passing true changes
			// it to "True", which tells the endpoint which key to match acKey against.
			var response = await GetAsync($"{ApiUrl}/v2/documentation/document-connection/document-connections/{acKey}/{searchByLnkKey}");
			var data = await response.Content.ReadAsAsync<List<DocumentConnection>>();
			return data;
		}

		public async Task<bool> AddDocumentConnections(string token, AddDocumentConnection doc)
		{
			SetToken(token);
			// Adding a connection posts to CaseDocuments, while DeleteDocumentConnections below
			// posts the same AddDocumentConnection shape to the Document route.
			var response = await this.PostAsJsonAsync(ApiUrl + "/CaseDocuments/AddDocumentConnection", doc);
			return response.IsSuccessStatusCode;
		}

		public async Task<bool> DeleteDocumentConnections(string token, AddDocumentConnection doc)
		{
			SetToken(token);
			var response = await this.PostAsJsonAsync(ApiUrl + "/Document/DeleteDocumentConnection", doc);
			return response.IsSuccessStatusCode;
		}

		public async Task<List<DocumentToLink>> GetAvailableDocumentLinks(string token, string filter)
		{
			SetToken(token);
			// The filter becomes the last path segment exactly as given.
			var response = await GetAsync(ApiUrl + "/v2/documentation/document-connection/available-document-links/" + filter);
			var data = await response.Content.ReadAsAsync<List<DocumentToLink>>();
			return data;
		}

		public async Task<bool> CreateDocumentAndAddConnection(string token, CreateDocumentAndConnection data)
		{
			SetToken(token);
			var response = await this.PostAsJsonAsync(ApiUrl + "/v2/documentation/document/create-document-and-add-connection", data);

			// Only whether the server accepted the combined create-and-link request is returned;
			// any created identifiers in the body are not read.
			return response.IsSuccessStatusCode;
		}

		public async Task<PaasSendEInvoiceResponse> CheckSentStatus(string token, string identify)
		{
			SetToken(token);
			var response = await GetAsync(ApiUrl + "/Document/CheckSentStatus/" + identify);
			var data = await response.Content.ReadAsAsync<PaasSendEInvoiceResponse>();

			return data;
		}

		public async Task<PaasSendEInvoiceResponse> RunWorkflowById(string token, int id)
		{
			SetToken(token);
			var response = await GetAsync($"{ApiUrl}/Document/RunWorkflowById/{id}");
			var data = await response.Content.ReadAsAsync<PaasSendEInvoiceResponse>();

			return data;
		}

		public async Task<PaasSendEInvoiceResponse> RunDocumentWF(string token, InvoiceWFRequest data)
		{
			SetToken(token);
			var response = await this.PostAsJsonAsync($"{ApiUrl}/Document/RunDocumentWF", data);
			var responseData = await response.Content.ReadAsAsync<PaasSendEInvoiceResponse>();


			return responseData;
		}

		public async Task<string> GetNextAcKey(string token, string acKey, string docType)
		{
			SetToken(token);
			// acKey and docType become two path segments, and the answer is raw text, just as with
			// GetNewAcKey.
			var response = await GetAsync(ApiUrl + "/Document/Next/" + acKey + "/" + docType);
			var data = await response.Content.ReadAsStringAsync();

			return data;
		}

		public async Task<string> GetPrevAcKey(string token, string acKey, string docType)
		{
			SetToken(token);
			var response = await GetAsync(ApiUrl + "/Document/Prev/" + acKey + "/" + docType);
			var data = await response.Content.ReadAsStringAsync();

			return data;
		}

		public async Task<int> GetNextId(string token, string acKey, string docType)
		{
			SetToken(token);
			var response = await GetAsync(ApiUrl + "/Document/NextQId/" + acKey + "/" + docType);
			var data = await response.Content.ReadAsStringAsync();
			int parseResult;
			// A body of "42" yields 42. An empty body, or a JSON string such as "\"42\"", fails
			// TryParse and yields -1, so -1 is the caller's signal that no usable id came back.
			var parse = int.TryParse(data, out parseResult);
			return parse ? parseResult : -1;
		}

		public async Task<int> GetPrevId(string token, string acKey, string docType)
		{
			SetToken(token);
			var response = await GetAsync(ApiUrl + "/Document/PrevQId/" + acKey + "/" + docType);
			var data = await response.Content.ReadAsStringAsync();
			int parseResult;
			// Follows the same parsing rule as GetNextId: anything that is not plain integer text
			// becomes -1.
			var parse = int.TryParse(data, out parseResult);
			return parse ? parseResult : -1;
		}

		public async Task<DocumentMetaDataLookupResult> MetaDataSetterLookup(string token, string setterType, string find)
		{
			SetToken(token);
			// The anonymous type's property names come from the parameter names, so
			// GenerateProperties sees them as setterType and find.
			var properties = new
			{
				setterType,
				find
			};
			var response = await GetAsync(ApiUrl + "/v2/documentation/document/meta-data-setter-lookup" + PropertyHelper.GenerateProperties(properties));
			var searchResult = await response.Content.ReadAsAsync<DocumentMetaDataLookupResult>();

			return searchResult;
		}

		public async Task<PaasSendEInvoiceResponse> RunWorkflowForDocument(string token, int documentId, int workflowId)
		{
			SetToken(token);
			var properties = new
			{
				documentId,
				workflowId
			};
			// documentId and workflowId go into the suffix built by GenerateProperties, and the
			// POST is sent with null content, so the request has no body.
			var response = await PostAsync(ApiUrl + "/Document/RunWorkflowForDocument" + PropertyHelper.GenerateProperties(properties), null);
			var responseData = await response.Content.ReadAsAsync<PaasSendEInvoiceResponse>();


			return responseData;
		}
	}
}
