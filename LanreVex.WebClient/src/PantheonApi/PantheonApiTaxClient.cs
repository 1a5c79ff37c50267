/*
 * Client for the Tax endpoints: listing, paged and filtered queries, lookup by id, create, update,
 * rate refresh, printing, settings checks and removal. Each method calls SetToken with the
 * caller's token before building a URL under ApiUrl. Reads go through base.GetAsync because this
 * class has its own GetAsync(string), which an unqualified call would hit instead. Create and
 * update share the /Tax URL and are told apart by POST versus PUT.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiTaxClient : PantheonApiBaseClient, IPantheonApiTaxClient
    {
        public PantheonApiTaxClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<List<PaTax>> GetAsync(string token)
        {
            SetToken(token);
            var url = ApiUrl + "/Tax/Get";
            HttpResponseMessage s = await base.GetAsync(url);
            var d = await s.Content.ReadAsAsync<List<PaTax>>();
            return d;
        }

        public async Task<PagedResult<PaTax>> GetAsync(string token, TaxesListRequest data)
        {
            SetToken(token);
            // Whatever PropertyHelper.GenerateProperties returns for the request is appended
            // directly after "/Tax", with no separator added here.
            var url = $"{ApiUrl}/Tax{PropertyHelper.GenerateProperties(data)}";
            var s = await base.GetAsync(url);
            if (!s.IsSuccessStatusCode)
            {
                return null;
            }
            var d = await s.Content.ReadAsAsync<PagedResult<PaTax>>();
            return (d);
        }

        public async Task<List<PaTax>> GetFilteredAsync(string token, string search)
        {
            SetToken(token);
            // An empty search gives "/Tax/Get/",
            // which may hit a different route than GetAsync.
            var url = ApiUrl + "/Tax/Get/" + System.Uri.EscapeDataString(search ?? string.Empty);
            // Because the search was escaped with Uri.EscapeDataString, "a b" arrives as "a%20b"
            // and "a/b" as "a%2Fb", keeping the text a single path segment.
            HttpResponseMessage s = await base.GetAsync(url);
            var d = await s.Content.ReadAsAsync<List<PaTax>>();
            return d;
        }

        public async Task<PaTax> GetByIdAsync(string token, string id)
        {
            SetToken(token);
            var url = ApiUrl + "/Tax/GetById/" + id;
            HttpResponseMessage s = await base.GetAsync(url);
            if (!s.IsSuccessStatusCode)
            {
                return null;
            }
            var d = await s.Content.ReadAsAsync<PaTax>();
            return d;
        }

        public async Task<UpdateTaxRatesApiResponse> UpdateTaxRatesAsync(string token)
        {
            SetToken(token);
            var url = $"{ApiUrl}/Tax/UpdateTaxRates";
            // The POST carries no content; only the URL and the token identify the request.
            var s = await PostAsync(url, null);
            var d = await s.Content.ReadAsAsync<UpdateTaxRatesApiResponse>();
            return d;
        }

        public async Task<PaasPrintingErrorResponse> TaxPrint(string token, TaxPrintRequest data)
        {
            SetToken(token);
            var url = ApiUrl + "/Tax/TaxPrint";
            HttpResponseMessage s = await PostAsJsonAsync(url, data);
            var d = await s.Content.ReadAsAsync<PaasPrintingErrorResponse>();
            return d;
        }

        public async Task<string> CreateAsync(string token, PaTax tax)
        {
            SetToken(token);
            var url = ApiUrl + "/Tax";
            // Returns the raw response text, not a deserialized PaTax.
            return await (await PostAsJsonAsync(url, tax)).Content.ReadAsStringAsync();
        }

        public async Task<PaTax> UpdateAsync(string token, PaTax tax)
        {
            SetToken(token);
            var url = ApiUrl + "/Tax";
            // Uses PUT to the same /Tax URL that CreateAsync POSTs to, so the HTTP method alone
            // selects create or update.
            return await (await PutAsJsonAsync(url, tax)).Content.ReadAsAsync<PaTax>();
        }

        public async Task<bool> CheckTaxForMultipleTaxRateAsync(string token)
        {
            SetToken(token);
            var url = $"{ApiUrl}/Tax/CheckTaxForMultipleTaxRate";
            return await (await base.GetAsync(url)).Content.ReadAsAsync<bool>();
        }

        public async Task<PaParamTax> CheckForTaxSetting(string token, string type, string wayOfSale)
        {
            SetToken(token);
            // Both values become path segments: type "A" and wayOfSale "B" give
            // ".../Tax/CheckForTaxSetting/A/B", while a null value leaves an empty segment.
            var url = $"{ApiUrl}/Tax/CheckForTaxSetting/{type}/{wayOfSale}";
            return await (await base.GetAsync(url)).Content.ReadAsAsync<PaParamTax>();
        }

        public async Task<bool> ChangeTaxPercent(string token, PaTax tax)
        {
            SetToken(token);
            var url = ApiUrl + "/Tax/ChangeTaxPercent";
            // Only the status is used and the body is never read, so true means any 2xx reply.
            return (await PostAsJsonAsync(url, tax)).IsSuccessStatusCode;
        }

        public async Task<DeleteResponse> Remove(string token, GetByIdRequest model)
        {
            SetToken(token);
            var url = ApiUrl + "/Tax/Remove";
            var s = await PostAsJsonAsync(url, model);
            var d = await s.Content.ReadAsAsync<DeleteResponse>();
            return d;
        }
    }
}
