using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed client for payment methods. Creation goes to the v2 route; the WebApi shipped has no v1
    /// payment-method controller, so the other calls take the routes the other code lists use.
    /// </summary>
    public class PantheonApiPaymentMethodClient : PantheonApiBaseClient, IPantheonApiPaymentMethodClient
    {
        public PantheonApiPaymentMethodClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PagedResult<PaPaymentMethod>> GetAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/PaymentMethod/Get", data);
            return await response.Content.ReadAsAsync<PagedResult<PaPaymentMethod>>();
        }

        public async Task<List<PaPaymentMethod>> GetPaymentMethodsAsync(string token, string search, bool checkFiscalization = false)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/PaymentMethod/GetFiltered/" + System.Uri.EscapeDataString(search ?? string.Empty) + "?checkFiscalization=" + checkFiscalization);
            return await response.Content.ReadAsAsync<List<PaPaymentMethod>>();
        }

        public async Task<List<PaPaymentMethod>> GetPaymentMethodsByDocTypeAsync(string token, string docType, bool checkFiscalization = false)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/PaymentMethod/GetByDocType/" + docType + "?checkFiscalization=" + checkFiscalization);
            return await response.Content.ReadAsAsync<List<PaPaymentMethod>>();
        }

        public async Task<PaPaymentMethod> GetByIdAsync(string token, string acPayMethod)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/PaymentMethod/" + acPayMethod);
            return await response.Content.ReadAsAsync<PaPaymentMethod>();
        }

        public async Task<PagedResult<PaPaymentMethod>> GetActivePaymentMethodsAsync(string token)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/PaymentMethod/GetActive");
            return await response.Content.ReadAsAsync<PagedResult<PaPaymentMethod>>();
        }

        public async Task<bool> ChangeFiscalGroup(string token, PaPaymentMethod payMethod)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/PaymentMethod/ChangeFiscalGroup", payMethod);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<string> CreateAsync(string token, PaPaymentMethod paymentMethod)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/v2/payment-method", paymentMethod);
            return await response.Content.ReadAsAsync<string>();
        }

        public async Task<PaPaymentMethod> UpdateAsync(string token, PaPaymentMethod paymentMethod)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/PaymentMethod/Update", paymentMethod);
            return await response.Content.ReadAsAsync<PaPaymentMethod>();
        }

        public async Task<DeleteResponse> Remove(string token, GetByIdRequest model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/PaymentMethod/Remove", model);
            return await response.Content.ReadAsAsync<DeleteResponse>();
        }
    }
}
