/*
 * Cash register calls: each method stores the given token, sends one request to a CashReg route
 * built from ApiUrl, and reads the body as a result object, list, flag or raw string. Only the
 * search text is escaped; keys and types go into the path as given.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiCashRegClient : PantheonApiBaseClient, IPantheonApiCashRegClient
    {
        public PantheonApiCashRegClient(IApiUrlProvider apiUrlProvider)
            : base(apiUrlProvider)
        {
        }

        public async Task<JournalForPrintResult> GetJournalForPrint(string token, string ackey)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/CashReg/{ackey}");
            return await response.Content.ReadAsAsync<JournalForPrintResult>();
        }
        
        public async Task<string> CreateJournal(string token, CashRegCreate data)
        {
            SetToken(token);
            // This goes through SendAsync, so a 403 is not thrown and its body is returned as the
            // string result.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/CashReg", data);
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<List<CashRegPayment>> GetCashRegPayments(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/CashReg/GetCasgRegPayments/{acKey}");
            return await response.Content.ReadAsAsync<List<CashRegPayment>>();
        }

        public async Task<List<PaCancelInvoiceData>> GetFilteredCancelInvoicesAsync(string token, string search)
        {
            SetToken(token);
            // Escaping keeps the search text in one path segment, e.g. "a/b c" becomes
            // "a%2Fb%20c"; null becomes empty, leaving the URL ending in a slash.
            var response = await GetAsync($"{ApiUrl}/CashReg/GetFilteredCancelInvoices/{System.Uri.EscapeDataString(search ?? string.Empty)}");
            return await response.Content.ReadAsAsync<List<PaCancelInvoiceData>>();
        }

        public async Task<bool> DeleteCashRegByAcKeyAndType(string token, string ackey, string type)
        {
            SetToken(token);
            // The deletion is sent as a GET, so header and error handling are those of GetAsync.
            var response = await GetAsync($"{ApiUrl}/CashReg/DeleteCashRegByAcKeyAndType/{ackey}/{type}");
            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
