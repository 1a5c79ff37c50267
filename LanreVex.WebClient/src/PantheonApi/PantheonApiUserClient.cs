/*
 * Wraps the user and authentication endpoints under the provider's ApiUrl. Each method sets the
 * caller's token through SetToken, sends one GET or POST, and reads the body as a typed object, a
 * string or a bool. Login and cashier authentication send credentials in the body instead, and
 * login passes null to SetToken first. Only ValidateSession takes a static semaphore shared by all
 * instances, so its token set and request run one at a time, and it targets a caller-given base
 * URL rather than ApiUrl.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiUserClient : PantheonApiBaseClient, IPantheonApiUserClient
    {
        /// <summary>
        /// This field is static with a count of one, so across every PantheonApiUserClient only one
        /// ValidateSession call holds it at a time. No other method here waits on it.
        /// </summary>
        private static SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public PantheonApiUserClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<AuthenticationResult> AuthenticateAsync(AuthenticationRequest data)
        {
            SetToken(null);
            var response = await PostAsJsonAsync($"{ApiUrl}/Authentication/Login", data);

            // A 550 status is reported as a failed result whose ErrorMessage is the text "550",
            // and the body is not parsed. Every other status, success or not, goes to the body
            // parser.
            if (response.StatusCode == (HttpStatusCode)550)
            {
                return new AuthenticationResult { Success = false, ErrorMessage = "550" };
            }

            return await response.Content.ReadAsAsync<AuthenticationResult>();
        }

        public async Task<PaUser> GetUserAsync(string token)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + "/Authentication/GetUser");

            return await response.Content.ReadAsAsync<PaUser>();
        }

        public async Task<List<PaSysUser>> GetSysUsers(string token, string search)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/User/GetUsers", new SearchRequest { Search = search });

            return await response.Content.ReadAsAsync<List<PaSysUser>>();
        }

        public async Task<List<PaSysUser>> GetAllSysUsers(string token, string search)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/User/GetAllUsers", new SearchRequest { Search = search });

            return await response.Content.ReadAsAsync<List<PaSysUser>>();
        }

        public async Task<PaSysUser> GetSysUserById(string token, int id)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/User/GetSysUserById/{id}");

            return await response.Content.ReadAsAsync<PaSysUser>();
        }

        public async Task<string> IsDoubleCurr(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/User/IsDoubleCurr");
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// No SetToken call is made here, so this method supplies no token. The credentials travel
        /// in the request body.
        /// </summary>
        public async Task<AuthenticationResult> AuthenticateCashierByPassword(AuthenticationRequest data)
        {
            var response = await PostAsJsonAsync($"{ApiUrl}/Authentication/AuthenticateCashierByPassword", data);

            return await response.Content.ReadAsAsync<AuthenticationResult>();
        }

        public async Task<List<PaUserAuthentication>> GetUserPermissions(string token, int userId)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/Authentication/UserPermissions/{userId}");

            return await response.Content.ReadAsAsync<List<PaUserAuthentication>>();
        }

        public async Task<List<PaUserPermission>> GetPermissions(string token, string[] permissions)
        {
            SetToken(token);

            // The array is copied to a List before serialisation. A null array makes ToList throw
            // ArgumentNullException before any request is sent.
            var response = await PostAsJsonAsync($"{ApiUrl}/Authentication/GetPermissions", ((IEnumerable<string>)permissions).ToList());

            return await response.Content.ReadAsAsync<List<PaUserPermission>>();
        }

        public async Task<string> GetOrderSettingsForUser(string token, string docType)
        {
            SetToken(token);
            // docType is appended as one raw path segment without escaping, so a value such as
            // "a/b" adds two segments to the route.
            var response = await GetAsync($"{ApiUrl}/User/GetOrderSettingsForUser/" + docType);

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<bool> SaveUserSetting(string token, UserSetting data)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/User/SaveUserSetting", data);

            // Reports only whether the status was in the 2xx range. The body is never read.
            return response.IsSuccessStatusCode;
        }

        public async Task<string> GetSettingsForUser(string token, string acKey, string id, string userId)
        {
            SetToken(token);

            // The three values are joined with slashes in the order acKey, id, userId. An empty
            // value leaves a double slash in the path.
            var response = await GetAsync($"{ApiUrl}/User/GetSettingsForUser/" + acKey + "/" + id + "/" + userId);

            return await response.Content.ReadAsStringAsync();
        }

        public async Task ValidateSession(string webApiUrl, string token)
        {
            // Waits asynchronously; setting the token and sending the check happen as one step, so
            // no other instance can change the token in between.
            await _semaphore.WaitAsync();
            try
            {
                SetToken(token);
                // The reply is discarded, and nothing here inspects its status.
                await GetAsync(webApiUrl + "/Authentication/ValidateSession");
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task PreparePantheon(string token, PreparePantheonModel data)
        {
            SetToken(token);
            await PostAsJsonAsync($"{ApiUrl}/Authentication/PreparePantheon", data);
        }

        public async Task StopPantheon(string token)
        {
            SetToken(token);
            await GetAsync($"{ApiUrl}/Authentication/StopPantheon");
        }

        /// <summary>
        /// Takes no token and does not call SetToken, unlike the neighbouring methods.
        /// </summary>
        public async Task<UserPersonSetting> GetUserPersonSetting(int userId)
        {
            var response = await GetAsync($"{ApiUrl}/v1/user-person-setting/{userId}");

            return await response.Content.ReadAsAsync<UserPersonSetting>();
        }

        public async Task<DateTime> GetPasswordUpdateDate(string token, string name)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Authentication/GetPasswordUpdateDate/{name}");

            // The body is parsed straight into a DateTime, so the endpoint must return a value the
            // formatter can read as a date.
            return await response.Content.ReadAsAsync<DateTime>();
        }
    }
}
