/*
 * Declares the client contract for user administration: paged listing, creating, updating and
 * reading users, password changes and resets, language, mail settings and connection tests,
 * contacts, licenses, username checks, activation and permissions.
 */
using LanreVex.WebApi.Contracts;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiUsersClient
    {
        Task<PagedResult<SELTATIXUser>> GetUsersAsync(string token, SELTATIXUserListRequest data);
        /// <summary>
        /// permissionsType defaults to "DefaultPermissions" on create, update and read; as an
        /// interface default, this value is compiled into callers that leave it out.
        /// </summary>
        Task<UserCreateResult> CreateUserAsync(string token, SELTATIXUserCreate user, string permissionsType = "DefaultPermissions");
        Task<SELTATIXUserCreate> UpdateUserAsync(string token, SELTATIXUserCreate user, string permissionsType = "DefaultPermissions");
        Task<SELTATIXUserCreate> GetUserAsync(string token, int id, string permissionsType = "DefaultPermissions");
        Task<SELTATIXUserCreate> GetUserContactData(string token, string worker);
        Task<bool> UserExistsAsync(string token, string userName);
        Task<bool> UpdateUserPasswordAsync(string token, SELTATIXUserSetPasssword user);
        Task<ForgotPasswordResponse> GetUserEmail(ForgotPasswordRequest request);
        /// <summary>
        /// GetUserEmail, ForgotPasswordAsync and ResetPassword share ForgotPasswordRequest and
        /// ForgotPasswordResponse and take no token.
        /// </summary>
        Task<ForgotPasswordResponse> ForgotPasswordAsync(ForgotPasswordRequest request);
        Task<ForgotPasswordResponse> ResetPassword(ForgotPasswordRequest request);
        /// <summary>
        /// Returns the raw HttpResponseMessage, which leaves status handling to the caller.
        /// </summary>
        Task<HttpResponseMessage> SaveLanguage(string token, string language);
        Task<PaUserMailData> GetMailData(string token, string service, bool? forCompany);
        Task<PaPostMailDataResponse> PostMailData(string token, PaUserMailData mailData);
        Task<PaTestConnectionResult> TestConnection(string token, string service, bool? forCompany);
        /// <summary>
        /// The result is typed object, so callers must cast or convert it themselves.
        /// </summary>
        Task<object> GetContactsBySubject(string token, string subject, string searchTerm);
        Task<string> GetUserByQid(string token, int qid);
        Task<string> GetUserLicenses(string token, int qid);
        Task<List<PaUser>> GetTPaUsers(string token);
        Task<VerifyUsernameResult> VerifyUsername(string token, VerifyUsernameRequestDto dto);
        Task<UserActivateResult> ActivateUser(string token, UserActivateRequestDto dto);
        Task<UserSetPermissionsRequest> SetUserPermissions(string token, UserSetPermissionsRequest dto);

    }
}
