/*
 * Manages part lists through the SetProdSt endpoints, setting the token before each call. One GET
 * reads the tree for an ident, and JSON POSTs create, update, copy, delete, remove a position and
 * print. Create and update return the node the server sends back. Copy and both deletes report
 * only whether the status code was a success and ignore the body. Print returns the printing
 * result.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    // ReSharper disable once InconsistentNaming
    public class PantheonApiTheSetProdStClient : PantheonApiBaseClient, IPantheonApiTheSetProdStClient
    {
        public PantheonApiTheSetProdStClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<List<ProdStTree>> GetAsync(string token, string ident)
        {
            SetToken(token);
            // This call resolves to the inherited single-argument GetAsync, since the class's own
            // GetAsync takes two strings, so no base prefix is needed.
            var response = await GetAsync($"{ApiUrl}/SetProdSt/Get/{ident}");
            return await response.Content.ReadAsAsync<List<ProdStTree>>();
        }

        public async Task<ProdStTree> AddPartAsync(string token, ProdStTree data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SetProdSt/Create", data);
            return await response.Content.ReadAsAsync<ProdStTree>();
        }

        public async Task<ProdStTree> UpdatePartAsync(string token, ProdStTree data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SetProdSt/Update", data);
            return await response.Content.ReadAsAsync<ProdStTree>();
        }

        public async Task<bool> CopyPartList(string token, CopyPartListRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SetProdSt/Copy", data);
            return response.IsSuccessStatusCode;
        }

        public async Task<bool> DeleteAsync(string token, string ident)
        {
            SetToken(token);
            // Deletion posts the ident wrapped in a GetByIdRequest as its Id, rather than putting
            // it in the path.
            var response = await PostAsJsonAsync($"{ApiUrl}/SetProdSt/Delete", new GetByIdRequest { Id = ident });
            return response.IsSuccessStatusCode;
        }

        public async Task<bool> DeletePositionAsync(string token, InvoiceItemRemoveData data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SetProdSt/DeletePosition", data);
            return response.IsSuccessStatusCode;
        }

        public async Task<PaasPrintingErrorResponse> Print(string token, PartListPrintRequest data)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/SetProdSt/Print", data);
            return await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();
        }
    }
}
