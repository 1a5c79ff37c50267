/*
 * Wraps the travel-order expense endpoints under ApiUrl/v1/travel-orders/expenses. It covers
 * expenses listed by acKey and anNo, single expenses by qId, currency and expense-type lookups,
 * and copying an expense into a travel order. Each method first passes the token to SetToken.
 * Reads and JSON POST/PUT calls deserialize the response body, while Delete reports only the
 * status code.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiTravelOrdersExpensesClient : PantheonApiBaseClient, IPantheonApiTravelOrdersExpensesClient
    {
        public PantheonApiTravelOrdersExpensesClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<IEnumerable<TravelOrderExpense>> GetExpenses(string token, string acKey, int anNo)
        {
            SetToken(token);

            // acKey and anNo form two path segments, and acKey is not escaped.
            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/expenses/{acKey}/{anNo}")).Content.ReadAsAsync<IEnumerable<TravelOrderExpense>>();
        }

        public async Task<TravelOrderExpense> GetExpense(string token, int qId)
        {
            SetToken(token);

            // A single qId segment selects one expense, whereas the list call sends acKey and anNo
            // as two segments.
            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/expenses/{qId}")).Content.ReadAsAsync<TravelOrderExpense>();
        }

        public async Task<TravelOrderExpense> AddExpense(string token, TravelOrderExpense expense)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/v1/travel-orders/expenses", expense)).Content.ReadAsAsync<TravelOrderExpense>();
        }
        public async Task<TravelOrderExpense> UpdateExpense(string token, TravelOrderExpense expense)
        {
            SetToken(token);

            // Add and update share the collection route and differ only in POST versus PUT.
            return await (await this.PutAsJsonAsync($"{ApiUrl}/v1/travel-orders/expenses", expense)).Content.ReadAsAsync<TravelOrderExpense>();
        }

        public async Task<bool> Delete(string token, int qId)
        {
            SetToken(token);

            // Returns true for any 2xx status, and the body is ignored.
            return (await DeleteAsync($"{ApiUrl}/v1/travel-orders/expenses/{qId}")).IsSuccessStatusCode;
        }
        public async Task<IEnumerable<TravelOrderExpenseTypeResponse>> GetExpenseTypes(string token, string docType)
        {
            SetToken(token);

            // docType is inserted as a path segment without escaping.
            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/expenses/types/{docType}")).Content.ReadAsAsync<IEnumerable<TravelOrderExpenseTypeResponse>>();
        }

        public async Task<IEnumerable<PaCurrency>> GetCurrencies(string token)
        {
            SetToken(token);

            // Takes no search term, unlike the lookup method below.
            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/expenses/currencies")).Content.ReadAsAsync<IEnumerable<PaCurrency>>();
        }

        public async Task<IEnumerable<CurrenciesLookupItems>> GetCurrenciesLookupItems(string token, string searchTerm)
        {
            SetToken(token);

            // The search term is a path segment; an empty term reaches a different route than
            // intended.
            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/expenses/currencies-lookupitems/{System.Uri.EscapeDataString(searchTerm ?? string.Empty)}")).Content.ReadAsAsync<IEnumerable<CurrenciesLookupItems>>();
        }

        /// <summary>
        /// Returns the same contract as GetExpenseTypes, but narrowed by a search term sent in an
        /// extra segment.
        /// </summary>
        public async Task<IEnumerable<TravelOrderExpenseTypeResponse>> GetExpenseTypeDropDownValues(string token, string docType, string searchTerm)
        {
            SetToken(token);

            // Both docType and searchTerm are path segments, so both must be non-empty, and docType
            // free of slashes, for the route to match.
            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/expenses/types-lookupitems/{docType}/{System.Uri.EscapeDataString(searchTerm ?? string.Empty)}")).Content.ReadAsAsync<IEnumerable<TravelOrderExpenseTypeResponse>>();
        }

        public async Task<StatusResponse> CopyExpenseToTravelOrder(string token, CopyTravelOrderExpense data)
        {
            SetToken(token);

            // Posts the copy request as JSON and returns the server's StatusResponse from the
            // body.
            return await (await this.PostAsJsonAsync($"{ApiUrl}/v1/travel-orders/expenses/copy-expense", data)).Content.ReadAsAsync<StatusResponse>();
        }
    }
}
