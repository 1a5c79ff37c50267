/*
 * Async calls for multi-factor authentication. They check whether an AuthenticationRequest needs
 * it, request a code for a sendTo target and validate that code, and read a user's MFA data. A
 * second request-and-validate pair serves token-based requests that carry a web API token.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.MFA;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public interface IPantheonApiMFAClient
    {
        Task<bool> RequestCode(string token);
        Task<MFACheckResult> MFACheckRequired(AuthenticationRequest data);
        Task<MFARequestTokenResult> MFARequestToken(AuthenticationRequest authenticationRequest, string sendTo);
        Task<MFAValidateTokenResult> MFAValidateToken(AuthenticationRequest authenticationRequest, string token, string sendTo);
        Task<MFAUserData> MFAUserData(string token, int userId);
        Task<MFARequestTokenResult> MFARequestAuthToken(string webApiToken, MFAAuthenticationTokenRequest req);
        Task<MFAValidateTokenResult> MFAValidateAuthToken(string webApiToken, MFAAuthenticationTokenRequest req);
    }
}
