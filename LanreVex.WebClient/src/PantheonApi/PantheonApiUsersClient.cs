/*
 * Wraps the user-account, password-reset, language and mail endpoints in typed async methods, each
 * sending one GET, POST or PUT built on ApiUrl. Every method that takes a token passes it to the
 * inherited SetToken before sending, and the three reset methods pass null instead, so each
 * request goes out with the token chosen in that same call. Most methods deserialise the response
 * body into a contract type whatever the status code. UserExistsAsync and SaveLanguage instead
 * look at, or hand back, the response itself.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed client for user accounts, password reset, language and mail settings.
    /// </summary>
    public class PantheonApiUsersClient : PantheonApiBaseClient, IPantheonApiUsersClient
    {
        /// <summary>
        /// Only forwards the URL provider to the base class; this class keeps no state of its own.
        /// </summary>
        public PantheonApiUsersClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<PagedResult<SELTATIXUser>> GetUsersAsync(string token, SELTATIXUserListRequest data)
        {
            SetToken(token);
            // Listing is a POST, so the whole filter and paging object travels as a JSON body
            // rather than as query parameters.
            var response = await PostAsJsonAsync($"{ApiUrl}/Users/GetUsers", data);

            return await response.Content.ReadAsAsync<PagedResult<SELTATIXUser>>();
        }

        public async Task<List<PaUser>> GetTPaUsers(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Users/GetTPaUsers");

            return await response.Content.ReadAsAsync<List<PaUser>>();
        }

        /// <summary>
        /// permissionsType defaults to "DefaultPermissions" and goes into the query string
        /// unescaped.
        /// </summary>
        public async Task<UserCreateResult> CreateUserAsync(string token, SELTATIXUserCreate user, string permissionsType = "DefaultPermissions")
        {
            SetToken(token);

            // Create and update share the route "/Users/?permissionsType=..." and differ only by
            // verb, POST here and PUT in UpdateUserAsync.
            var response = await PostAsJsonAsync($"{ApiUrl}/Users/?permissionsType=" + permissionsType, user);

            return await response.Content.ReadAsAsync<UserCreateResult>();
        }

        public async Task<SELTATIXUserCreate> UpdateUserAsync(string token, SELTATIXUserCreate user, string permissionsType = "DefaultPermissions")
        {
            SetToken(token);

            // Same route and unescaped permissionsType as CreateUserAsync, sent as PUT. The reply
            // is read back as the same create type, so the caller sees the user as the server
            // returns it.
            var response = await PutAsJsonAsync($"{ApiUrl}/Users/?permissionsType=" + permissionsType, user);

            return await response.Content.ReadAsAsync<SELTATIXUserCreate>();
        }

        public async Task<SELTATIXUserCreate> GetUserAsync(string token, int id, string permissionsType = "DefaultPermissions")
        {
            SetToken(token);

            // The id is an int, so the path segment is always numeric. Only permissionsType can
            // carry characters that change the query.
            var response = await GetAsync($"{ApiUrl}/Users/{id}" + "?permissionsType=" + permissionsType);

            return await response.Content.ReadAsAsync<SELTATIXUserCreate>();
        }

        public async Task<SELTATIXUserCreate> GetUserContactData(string token, string worker)
        {
            SetToken(token);

            // The worker value is appended raw; a null worker leaves the route ending in
            // "/Users/ContactData/".
            var response = await GetAsync(ApiUrl + "/Users/ContactData/" + worker);

            return await response.Content.ReadAsAsync<SELTATIXUserCreate>();
        }

        public async Task<object> GetContactsBySubject(string token, string subject, string searchTerm)
        {
            SetToken(token);

            // The subject code is joined into the query string without escaping.
            var response = await GetAsync(ApiUrl + "/Users/ContactList?subject=" + subject + "&searchTerm=" + System.Uri.EscapeDataString(searchTerm ?? string.Empty));

            // Read as object, so the caller gets an untyped deserialised value.
            return await response.Content.ReadAsAsync<object>();
        }

        /// <summary>
        /// Only a 204 No Content means the user exists; any other status, errors included, gives
        /// false.
        /// </summary>
        public async Task<bool> UserExistsAsync(string token, string userName)
        {
            SetToken(token);
            bool exists = false;
            // The user name is a raw path segment, so an empty name calls "/Users/UserExists/"
            // with nothing after it.
            var response = await GetAsync(ApiUrl + "/Users/UserExists/" + userName);

            if (response.StatusCode == HttpStatusCode.NoContent)
            {
                exists = true;
            }
            return exists;
        }

        public async Task<bool> UpdateUserPasswordAsync(string token, SELTATIXUserSetPasssword user)
        {
            SetToken(token);

            // The user name from the body also forms the path; a null name leaves an empty
            // segment.
            var response = await PutAsJsonAsync($"{ApiUrl}/Users/{user.UserName}/Password/", user);
            // The body must be a JSON boolean; any other body fails while deserialising instead of
            // yielding false.
            var result = await response.Content.ReadAsAsync<bool>();

            return result;
        }

        public async Task<ForgotPasswordResponse> GetUserEmail(ForgotPasswordRequest request)
        {
            // Password-reset calls clear the token because they run before the user has signed in.
            SetToken(null);
            var response = await PostAsJsonAsync($"{ApiUrl}/ResetPassword/GetEmail", request);

            return await response.Content.ReadAsAsync<ForgotPasswordResponse>();
        }

        public async Task<ForgotPasswordResponse> ForgotPasswordAsync(ForgotPasswordRequest request)
        {
            SetToken(null);
            // GetUserEmail, ForgotPasswordAsync and ResetPassword share one request and one
            // response type and differ only in the route under ResetPassword.
            var response = await PostAsJsonAsync($"{ApiUrl}/ResetPassword/SendConfirmationEmail", request);

            return await response.Content.ReadAsAsync<ForgotPasswordResponse>();
        }

        public async Task<ForgotPasswordResponse> ResetPassword(ForgotPasswordRequest request)
        {
            SetToken(null);
            var response = await PostAsJsonAsync($"{ApiUrl}/ResetPassword/Reset", request);

            return await response.Content.ReadAsAsync<ForgotPasswordResponse>();
        }

        public async Task<HttpResponseMessage> SaveLanguage(string token, string language)
        {
            SetToken(token);

            // The language string is sent as a JSON string body, and the raw response goes back so
            // the caller can check the status.
            var response = await PostAsJsonAsync($"{ApiUrl}/Users/SaveLanguage", language);

            return response;
        }

        public async Task<PaUserMailData> GetMailData(string token, string service, bool? forCompany)
        {
            SetToken(token);
            // A null forCompany gives an empty last segment; true or false appear as "True" or
            // "False".
            var response = await GetAsync($"{ApiUrl}/User/GetMailData/{service}/{forCompany}");

            // The reply is the same type that PostMailData sends, so a caller can read the
            // settings, edit them and post them back.
            return await response.Content.ReadAsAsync<PaUserMailData>();
        }

        public async Task<PaPostMailDataResponse> PostMailData(string token, PaUserMailData mailData)
        {
            SetToken(token);
            // Whatever mail data GetMailData produced, or the caller built, is posted whole as the
            // JSON body.
            var response = await PostAsJsonAsync($"{ApiUrl}/User/PostMailData", mailData);
            return await response.Content.ReadAsAsync<PaPostMailDataResponse>();
        }

        public async Task<PaTestConnectionResult> TestConnection(string token, string service, bool? forCompany)
        {
            SetToken(token);
            // Same URL shape as GetMailData, so null forCompany behaves the same way.
            var response = await GetAsync($"{ApiUrl}/User/TestConnection/{service}/{forCompany}");
            // Returns the server's verdict as a typed result; a failing connection is reported in
            // that body, not by an exception here.
            return await response.Content.ReadAsAsync<PaTestConnectionResult>();
        }

        public async Task<string> GetUserByQid(string token, int qid)
        {
            SetToken(token);
            // Returned as raw text; the caller parses it.
            var response = await GetAsync($"{ApiUrl}/Users/get-user-by-qid/{qid}");

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<string> GetUserLicenses(string token, int qid)
        {
            SetToken(token);
            // Like GetUserByQid, the body is returned as raw text for the caller to parse; the qid
            // is an int, so the path is always numeric.
            var response = await GetAsync($"{ApiUrl}/Users/get-user-licenses/{qid}");

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<VerifyUsernameResult> VerifyUsername(string token, VerifyUsernameRequestDto dto)
        {
            SetToken(token);

            // The username check posts a DTO rather than putting the name in the path, so its
            // characters need no escaping.
            var response = await PostAsJsonAsync($"{ApiUrl}/Users/verify-username", dto);

            return await response.Content.ReadAsAsync<VerifyUsernameResult>();
        }

        public async Task<UserActivateResult> ActivateUser(string token, UserActivateRequestDto dto)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/Users/activate-user", dto);

            return await response.Content.ReadAsAsync<UserActivateResult>();
        }

        public async Task<UserSetPermissionsRequest> SetUserPermissions(string token, UserSetPermissionsRequest dto)
        {
            SetToken(token);

            // The reply is read as the same request type that was sent, so the caller gets back
            // the permission set as the server holds it after the update.
            var response = await PostAsJsonAsync($"{ApiUrl}/Users/set-user-permissions", dto);

            return await response.Content.ReadAsAsync<UserSetPermissionsRequest>();
        }
    }
}
