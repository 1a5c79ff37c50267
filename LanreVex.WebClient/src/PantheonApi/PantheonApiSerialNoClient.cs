/*
 * Wraps the ApiUrl/SerialNo endpoints for creating, updating, deleting and querying serial numbers
 * of document positions and stock. Every method sets the token first. Most writes post JSON and
 * return only whether the status code was a success, ignoring any body, while the queries parse
 * the body into contract types without a status check. Several operations share the
 * MoveUpdateSerialNo payload, so the endpoint name alone selects what the server does with it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiSerialNoClient : PantheonApiBaseClient, IPantheonApiSerialNoClient
    {
        public PantheonApiSerialNoClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// The result is just IsSuccessStatusCode; the response body is not read.
        /// </summary>
        public async Task<bool> CreateAsync(string token, OrderItemSerialNo orderItemSerial)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SerialNo", orderItemSerial);
            return response.IsSuccessStatusCode;
        }

        public async Task<bool> MoveUpdateSerialNo(string token, MoveUpdateSerialNo serialNo)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SerialNo/MoveUpdateSerialNo", serialNo);
            return response.IsSuccessStatusCode;
        }

        public async Task<bool> SerialNoUpd(string token, MoveUpdateSerialNo serialNo)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SerialNo/SerialNoUpd", serialNo);
            return response.IsSuccessStatusCode;
        }

        public async Task<bool> MoveSerialNoAddSales(string token, MoveSerialNoAddSales serialNo)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SerialNo/MoveSerialNoAddSales", serialNo);
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// DeleteAllForPosition, DeleteByAcKeyAndSerialNo and their Issued variants post the same
        /// MoveUpdateSerialNo shape, so which fields the server uses depends on the endpoint, not
        /// on anything checked here.
        /// </summary>
        public async Task<bool> DeleteAllForPosition(string token, MoveUpdateSerialNo serialNo)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SerialNo/DeleteAllForPosition", serialNo);
            return response.IsSuccessStatusCode;
        }

        public async Task<bool> DeleteByAcKeyAndSerialNo(string token, MoveUpdateSerialNo serialNo)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SerialNo/DeleteByAcKeyAndSerialNo", serialNo);
            return response.IsSuccessStatusCode;
        }

        public async Task<bool> DeleteIssuedByAcKeyAndSerialNo(string token, MoveUpdateSerialNo data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SerialNo/DeleteIssuedByAcKeyAndSerialNo", data);
            return response.IsSuccessStatusCode;
        }

        public async Task<bool> DeleteAllIssuedForPosition(string token, MoveUpdateSerialNo data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/SerialNo/DeleteAllIssuedForPosition", data);
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Deletion runs through a GET with acKey, anNo, type and invoiceType as four unescaped
        /// path segments; a null type leaves an empty segment, as in
        /// DeleteUnusedItemSerials/K1/3//R.
        /// </summary>
        public async Task<bool> DeleteUnusedItemSerials(string token, string acKey, int anNo, string type, string invoiceType)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/SerialNo/DeleteUnusedItemSerials/{acKey}/{anNo}/{type}/{invoiceType}");
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// The second path segment is anNo, so acKey "K1" and anNo 3 request
        /// GetByAcKeyAndIdent/K1/3.
        /// </summary>
        public async Task<List<OrderItemSerialNo>> GetByAcKeyAndIdent(string token, string acKey, int anNo)
        {
            SetToken(token);
            var results = await GetAsync($"{ApiUrl}/SerialNo/GetByAcKeyAndIdent/{acKey}/{anNo}");
            return await results.Content.ReadAsAsync<List<OrderItemSerialNo>>();
        }

        public async Task<List<MoveItemSerialNumber>> GetMoveSerialNumbersByAcKey(string token, string acKey)
        {
            SetToken(token);
            var results = await GetAsync($"{ApiUrl}/SerialNo/GetMoveSerialNumbersByAcKey/{acKey}");
            return await results.Content.ReadAsAsync<List<MoveItemSerialNumber>>();
        }

        /// <summary>
        /// GetFreeSerialNumbers and StockSerialNoOnDay post the same request type and parse the
        /// same list type; only the endpoint differs.
        /// </summary>
        public async Task<List<ProductSerialNoFree>> GetFreeSerialNumbers(string token, GetFreeSerialNumbers model)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/SerialNo/GetFreeSerialNumbers", model);
            return await results.Content.ReadAsAsync<List<ProductSerialNoFree>>();
        }

        public async Task<List<ProductSerialNoFree>> StockSerialNoOnDay(string token, GetFreeSerialNumbers model)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/SerialNo/StockSerialNoOnDay", model);
            return await results.Content.ReadAsAsync<List<ProductSerialNoFree>>();
        }

        /// <summary>
        /// Unlike the bool-returning writes, this method and SerialNoAutoEdition parse a result
        /// object from the body and do not check the status.
        /// </summary>
        public async Task<MoveTestStockResult> MoveTestStock(string token, MoveTestStockRequest model)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/SerialNo/MoveTestStock", model);
            return await results.Content.ReadAsAsync<MoveTestStockResult>();
        }

        public async Task<SerialNoAutoResponse> SerialNoAutoEdition(string token, MoveUpdateSerialNo serialNo)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/SerialNo/SerialNoAutoEdition", serialNo);
            return await results.Content.ReadAsAsync<SerialNoAutoResponse>();
        }

        /// <summary>
        /// Reports only the status; the StockSerialNoOnDay payload is posted and any body is
        /// ignored.
        /// </summary>
        public async Task<bool> RefreshStockSerialNoOnDay(string token, StockSerialNoOnDay data)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/SerialNo/RefreshStockSerialNoOnDay", data);
            return results.IsSuccessStatusCode;
        }

        /// <summary>
        /// Uses the same route shape as GetByAcKeyAndIdent, acKey then anNo, under
        /// GetInventoryStateByAcKeyAndIdent; the body is parsed without a status check.
        /// </summary>
        public async Task<List<OrderItemSerialNo>> GetInventoryStateByAcKeyAndIdent(string token, string acKey, int anNo)
        {
            SetToken(token);
            var results = await GetAsync($"{ApiUrl}/SerialNo/GetInventoryStateByAcKeyAndIdent/{acKey}/{anNo}");
            return await results.Content.ReadAsAsync<List<OrderItemSerialNo>>();
        }


        /// <summary>
        /// This returns only whether the GET succeeded; no results are read from the body.
        /// </summary>
        public async Task<bool> InventorySerialNoSearch(string token, string acKey)
        {
            SetToken(token);
            var results = await GetAsync($"{ApiUrl}/SerialNo/InventorySerialNoSearch/{acKey}");
            return results.IsSuccessStatusCode;
        }
    }
}
