/*
 * Calls the multi-factor authentication steps of the web API. These cover checking whether MFA is
 * needed, requesting and validating a code during login, and doing the same for an already issued
 * web API token. Other calls fetch a user's MFA data and ask for a code. The login-time calls pass
 * null to SetToken and send username, password, domain and demo flag in the body instead. A
 * non-success status is not read: it becomes false, null, or a result with IsSuccess false and the
 * ReasonPhrase as Message.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.MFA;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiMFAClient : PantheonApiBaseClient, IPantheonApiMFAClient
    {
        public PantheonApiMFAClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// Only the status code matters here: the body is never read, and any success status gives
        /// true.
        /// </summary>
        public async Task<bool> RequestCode(string token)
        {
            SetToken(token); 

            var response = await GetAsync($"{ApiUrl}/MFA/RequestCode");
            if (!response.IsSuccessStatusCode)
                return false;
            return true;
        }

        public async Task<MFACheckResult> MFACheckRequired(AuthenticationRequest data)
        {
            SetToken(null);
            var response = await PostAsJsonAsync($"{ApiUrl}/Authentication/MFACheckRequired", data);
            if (!response.IsSuccessStatusCode)
                return new MFACheckResult() { IsSuccess = false, Message = response.ReasonPhrase };
            return await response.Content.ReadAsAsync<MFACheckResult>();
        }

        public async Task<MFAUserData> MFAUserData(string token, int userId)
        {
            SetToken(token);
            // userId is appended as the last path segment; a failed status returns null rather
            // than an MFAUserData.
            var response = await GetAsync($"{ApiUrl}/Authentication/MFAUserData/"
                + userId
            );
            if (!response.IsSuccessStatusCode)
                return null;
            return await response.Content.ReadAsAsync<MFAUserData>();
        }

        public async Task<MFARequestTokenResult> MFARequestToken(AuthenticationRequest authenticationRequest, string sendTo)
        {
            SetToken(null);
            // Rebuilds the login request as an MFAAuthenticationRequest with SendTokenTo added;
            // Token is not set at this step.
            var mfaAuthenticationRequest = new MFAAuthenticationRequest() {
                Domain = authenticationRequest.Domain,
                IsDemo = authenticationRequest.IsDemo,
                Password = authenticationRequest.Password,
                Username = authenticationRequest.Username,
                SendTokenTo = sendTo
            };
            var response = await PostAsJsonAsync($"{ApiUrl}/Authentication/MFARequestToken", mfaAuthenticationRequest);
            if (!response.IsSuccessStatusCode)
                return new MFARequestTokenResult() { IsSuccess = false, Message = response.ReasonPhrase };
            return await response.Content.ReadAsAsync<MFARequestTokenResult>();
        }

        public async Task<MFAValidateTokenResult> MFAValidateToken(AuthenticationRequest authenticationRequest, string token, string sendTo)
        {
            // The token parameter here is not passed to SetToken, which gets null; it goes into
            // the body as Token, alongside the login fields and sendTo.
            SetToken(null);
            var mfaAuthenticationRequest = new MFAAuthenticationRequest()
            {
                Domain = authenticationRequest.Domain,
                IsDemo = authenticationRequest.IsDemo,
                Password = authenticationRequest.Password,
                Username = authenticationRequest.Username,
                Token = token,
                SendTokenTo = sendTo
            };
            var response = await PostAsJsonAsync($"{ApiUrl}/Authentication/MFAValidateToken", mfaAuthenticationRequest);
            if (!response.IsSuccessStatusCode)
                return new MFAValidateTokenResult() { IsSuccess = false, Message = response.ReasonPhrase };
            return await response.Content.ReadAsAsync<MFAValidateTokenResult>();
        }

        public async Task<MFARequestTokenResult> MFARequestAuthToken(string webApiToken, MFAAuthenticationTokenRequest req)
        {
            // This call and the next send no login fields. They authenticate with the given web
            // API token and pass the MFAAuthenticationTokenRequest through unchanged as the body.
            SetToken(webApiToken);
            var response = await PostAsJsonAsync($"{ApiUrl}/Authentication/MFARequestAuthToken",req);
            if (!response.IsSuccessStatusCode)
                return new MFARequestTokenResult() { IsSuccess = false, Message = response.ReasonPhrase };
            return await response.Content.ReadAsAsync<MFARequestTokenResult>();
        }

        public async Task<MFAValidateTokenResult> MFAValidateAuthToken(string webApiToken,MFAAuthenticationTokenRequest req)
        {
            SetToken(webApiToken);
            var response = await PostAsJsonAsync($"{ApiUrl}/Authentication/MFAValidateAuthToken", req);
            if (!response.IsSuccessStatusCode)
                return new MFAValidateTokenResult() { IsSuccess = false, Message = response.ReasonPhrase };
            return await response.Content.ReadAsAsync<MFAValidateTokenResult>();
        }
    }
}
