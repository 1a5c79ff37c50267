/*
 * Forwards three cloud-support requests to the Pantheon API through the inherited client. Each
 * method first sets the current user's token, then posts its request object as JSON to its own
 * route under ApiUrl. It then reads the response body back as the matching response type. The
 * methods share the inherited client and its token, so each one sets the token again right before
 * its own call.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using SELTATIX.ObvoVo.Contracts;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class CloudSupportService : PantheonApiBaseClient, ICloudSupportService
    {
        public CloudSupportService(IApiUrlProvider provider)
            : base(provider)
        {
        }

        public async Task<ActivateSupportResponse> ActivateSupport(CloudSupportActivateRequest req)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/v1/cloud-support/activate-support", req);

            return await response.Content.ReadAsAsync<ActivateSupportResponse>();
        }

        public async Task<HostSupportResponse> HostSupport(HostSupportRequest req)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/v1/cloud-support/host-support", req);

            return await response.Content.ReadAsAsync<HostSupportResponse>();
        }

        public async Task<HostSupportLoggedInResponse> HostSupportLoggedIn(HostSupportLoggedInRequest req)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // Same pattern as HostSupport, but against the host-support-loggedin route, with its
            // own request and response types.
            var response =
                await this.PostAsJsonAsync($"{ApiUrl}/v1/cloud-support/host-support-loggedin", req);

            return await response.Content.ReadAsAsync<HostSupportLoggedInResponse>();
        }
    }
}
