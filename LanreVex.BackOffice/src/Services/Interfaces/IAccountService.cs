/*
 * Login contract: LoginAsync yields a LoginResult that HandlePoaSpecificLoginPOA takes back
 * together with the same login model, so the two calls can be chained. LogOutPOA takes the claims
 * identity, OWIN context, session and response; the licence lookup accepts an optional model or
 * token, both null by default.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IAccountService
    {
        Task<LoginResult> LoginAsync(LoginViewModel loginModel);
        Task LogOutPOA(ClaimsIdentity claimsIdentity, Microsoft.Owin.IOwinContext owinContext, HttpSessionStateBase session, HttpResponseBase response);
        Task<LoginResult> HandlePoaSpecificLoginPOA(LoginResult loginResult, LoginViewModel loginModel);
        Task<PasswordValidationResult> ValidatePasswordExpiration(string token, string username);
        Task<List<UserLicence>> GetAvailableUserLicences(LoginViewModel loginModel = null, string webApiToken = null);
    }
}
