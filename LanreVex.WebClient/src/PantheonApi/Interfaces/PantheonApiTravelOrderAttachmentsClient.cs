/*
 * Wraps the API's travel-order attachment endpoints. Each method passes the caller's token to
 * SetToken, sends one request under ApiUrl + "/v1/travel-orders/attachments" through an inherited
 * helper, and reads the response body with ReadAsAsync into the contract type it returns. The only
 * shared state is whatever SetToken and ApiUrl hold in the base client, and every method here sets
 * the token before its request.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public class PantheonApiTravelOrderAttachmentsClient: PantheonApiBaseClient, IPantheonApiTravelOrderAttachmentsClient
    {
        public PantheonApiTravelOrderAttachmentsClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<IEnumerable<TravelOrderAttachment>> GetAttachments(string token, string acKey)
        {
            SetToken(token);

            // acKey is appended to the query string as given. For acKey "K7" the request goes to
            // ApiUrl + "/v1/travel-orders/attachments?acKey=K7".
            var response = await GetAsync(ApiUrl + "/v1/travel-orders/attachments?acKey=" + acKey);

            return await response.Content.ReadAsAsync<IEnumerable<TravelOrderAttachment>>();
        }

        public async Task<TravelOrderAttachment> AddAttachment(string token, TravelOrderAttachment attachment)
        {
            SetToken(token);
            
            var response = await PostAsJsonAsync(ApiUrl + "/v1/travel-orders/attachments", attachment);

            return await response.Content.ReadAsAsync<TravelOrderAttachment>();
        }

        public async Task<TravelOrderAttachment> GetAttachment(string token, int ordinalNumber)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/v1/travel-orders/attachments/{ordinalNumber}");

            return await response.Content.ReadAsAsync<TravelOrderAttachment>();
        }

        public async Task<StatusResponse> Delete(string token, int qId)
        {
            SetToken(token);

            var response = await DeleteAsync($"{ApiUrl}/v1/travel-orders/attachments/{qId}");

            return await response.Content.ReadAsAsync<StatusResponse>();
        }
    }
}
