/*
 * Posts the request contracts as JSON to two endpoints under a base URL and turns the plain-text
 * replies into a boolean or an exception. One static HttpClient is shared by all instances; each
 * instance keeps only its base URL.
 */
using System.Net.Http.Json;
using SELTATIX.MFA.Contracts;

namespace SELTATIX.MFA
{

    public class TelbeViaMFAClient
    {
        protected string _apiUrl;
        public TelbeViaMFAClient(string apiUrl)
        {
            // Drops one trailing slash so the appended paths get a single separator, e.g. a base
            // ending 'api/' becomes 'api'.
            _apiUrl = apiUrl.EndsWith("/") ? apiUrl.Substring(0, apiUrl.Length - 1) : apiUrl;
        }

        protected static HttpClient _client = new();
        
        public async Task<bool> RequestCode(MFAApiCodeRequest request)
        {
            var response = await _client.PostAsJsonAsync(_apiUrl + "/RequestAuthentication", request);
            if (!response.IsSuccessStatusCode)
            {
                // Status 402 gets a fixed message; other failures throw with the response body as
                // the message.
                if (response.StatusCode == System.Net.HttpStatusCode.PaymentRequired)
                {
                    throw new Exception("PaymentRequired");
                }
                else
                {
                    throw new Exception(await response.Content.ReadAsStringAsync());
                }
            }
            else
            {
                var result = await response.Content.ReadAsStringAsync();
                // The reply text is checked only when a phone number was sent; then any text but
                // 'Delivered' or empty means false.
                if (!string.IsNullOrEmpty(request.PhoneNumber) && result != "Delivered" && result != "")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public async Task<bool> VerifyCode(MFAApiVerifyCodeRequest request)
        {
            var response = await _client.PostAsJsonAsync(_apiUrl + "/VerifyAuthentication", request);
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception(await response.Content.ReadAsStringAsync());
            }
            else
            {
                var result = await response.Content.ReadAsStringAsync();
                // Exact, case-sensitive match, so 'true' returns false.
                if (result == "True")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
