/*
 * Declares asynchronous log-in and log-out operations that act on the current request's OWIN
 * context and claims identity.
 */
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Models;
using Microsoft.Owin;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ILoginService
    {
        /// <summary>
        /// Log-in also receives the submitted login model and auth info, and returns a
        /// LoginStatusModel describing the outcome.
        /// </summary>
        Task<LoginStatusModel> LogIn(LoginViewModel loginModel, ClaimsIdentity claimsIdentity, IOwinContext owinContext, IAuthInfo authInfo);
        Task LogOut(ClaimsIdentity claimsIdentity, IOwinContext owinContext, HttpSessionStateBase session, HttpResponseBase response);
    }
}
