/*
 * Looks up DocumentTypeMove records by narrowing keys: all records, then by document type, then by
 * document type and type. Two further lookups each add a different third key and return a single
 * record instead of a list. Each key becomes a URL path segment in the order given, after the
 * token is handed to SetToken.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiDocumentTypeMoveClient : PantheonApiBaseClient, IPantheonApiDocumentTypeMoveClient
    {
        public PantheonApiDocumentTypeMoveClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<List<DocumentTypeMove>> GetAll(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/DocumentTypeMove/GetAll");
            return await response.Content.ReadAsAsync<List<DocumentTypeMove>>();
        }

        public async Task<List<DocumentTypeMove>> GetByAcDocType(string token, string docType)
        {
            SetToken(token);
            // The docType value is placed into the path as it is, with no escaping in this method.
            var response = await GetAsync($"{ApiUrl}/DocumentTypeMove/GetByAcDocType/{docType}");
            return await response.Content.ReadAsAsync<List<DocumentTypeMove>>();
        }

        public async Task<List<DocumentTypeMove>> GetByAcDocTypeAcType(string token, string docType, string type)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/DocumentTypeMove/GetByAcDocTypeAcType/{docType}/{type}");
            return await response.Content.ReadAsAsync<List<DocumentTypeMove>>();
        }

        public async Task<DocumentTypeMove> GetByAcDocTypeAcTypeAcSetOfItem(string token, string docType, string type, string setOfItem)
        {
            SetToken(token);
            // With all three keys the reply is read as one DocumentTypeMove rather than a list.
            var response = await GetAsync($"{ApiUrl}/DocumentTypeMove/GetByAcDocTypeAcTypeAcSetOfItem/{docType}/{type}/{setOfItem}");
            return await response.Content.ReadAsAsync<DocumentTypeMove>();
        }

        public async Task<DocumentTypeMove> GetByAcDocTypeAcTypeAcIdent(string token, string docType, string type, string ident)
        {
            SetToken(token);
            // Same shape as the previous lookup, with ident as the third path segment in place of
            // setOfItem.
            var response = await GetAsync($"{ApiUrl}/DocumentTypeMove/GetByAcDocTypeAcTypeAcIdent/{docType}/{type}/{ident}");
            return await response.Content.ReadAsAsync<DocumentTypeMove>();
        }
    }
}
