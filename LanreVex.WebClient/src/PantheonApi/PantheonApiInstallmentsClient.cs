/*
 * Calls the installments endpoints, all under ApiUrl/Installments, and sets the caller's token
 * before each request. The HTTP verb picks the action on the shared route: GET with a key lists a
 * move's installments, PUT creates them from a request model, POST updates one installment, and
 * DELETE with the key clears them. A separate GET under Contract/{acKey} returns the printing
 * result for the contract. No method checks the status code before reading the body.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiInstallmentsClient : PantheonApiBaseClient, IPantheonApiInstallmentsClient
    {
        public PantheonApiInstallmentsClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// Gets move installments
        /// </summary>
        /// <param name="token"></param>
        /// <param name="acKey">key by order/dispatch</param>
        /// <returns><see cref="PaMoveInstPay"/></returns>
        public async Task<List<PaMoveInstPay>> GetMoveInstallments(string token, string acKey)
        {
            SetToken(token);

            string url = $"{ApiUrl}/Installments/{acKey}";
            var response = await GetAsync(url);
            return await response.Content.ReadAsAsync<List<PaMoveInstPay>>();
        }

        public async Task<InstallmentsCreateResponse> CreateMoveInstallments(string token, InstallmentsCreateRequest model)
        {
            SetToken(token);

            // Create and update share the address ApiUrl/Installments/, and only PUT versus POST
            // tells the server which one is meant, so swapping the verb changes the operation.
            var response = await PutAsJsonAsync($"{ApiUrl}/Installments/", model);
            return await response.Content.ReadAsAsync<InstallmentsCreateResponse>();
        }

        public async Task<bool> UpdateInstallment(string token, PaMoveInstPay installment)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/Installments/", installment);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<bool> ClearMoveInstallments(string token, string acKey)
        {
            SetToken(token);

            var response = await DeleteAsync($"{ApiUrl}/Installments/{acKey}");
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<PaasPrintingErrorResponse> MoveInstallmentsContract(string token, string acKey)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/Installments/Contract/{acKey}");
            return await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();
        }
    }
}
