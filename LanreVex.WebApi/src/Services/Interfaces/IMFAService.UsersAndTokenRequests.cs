/*
 * Declares one part of a partial MFA interface: user data and user lookup by id or username,
 * CheckMfaRequired by username, and async token send and validation for a username and domain.
 * AuthAction takes a System.Action along with the token request and returns the same result type
 * as ValidateAuthToken.
 */
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using MfaContracts = LanreVex.WebApi.Contracts.MFA;

namespace LanreVex.WebApi.Services.Interfaces
{
    public partial interface IMFAService
    {
        MfaContracts.MFAUserData GetMfaUserData(int userId);
        MfaContracts.MFACheckResult CheckMfaRequired(string username);
        Task<MfaContracts.MFARequestTokenResult> SendAuthToken(MFAAuthenticationTokenRequest req, string username, string domain);
        Task<MfaContracts.MFAValidateTokenResult> ValidateAuthToken(MFAAuthenticationTokenRequest req, string username, string domain);
        UserContacts GetUserContacts(string username);
        MfaUser GetMfaUserByUsername(string username);
        MfaUser GetMfaUserById(int userId);
        Task<MfaContracts.MFAValidateTokenResult> AuthAction(System.Action action, MFAAuthenticationTokenRequest req, string username, string domain);
    }
}
