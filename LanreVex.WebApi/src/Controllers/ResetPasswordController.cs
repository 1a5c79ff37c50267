/*
 * Handles the forgot-password flow with two endpoints, one that looks up a user's email and one
 * that resets the password. Both forward the same ForgotPasswordRequest to the reset-password
 * manager and return its response unchanged. AllowAnonymous sits on the class and on each action,
 * so no login is needed to call either.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [AllowAnonymous]
    [ApiController]
    [Route("api/[controller]")]
    public class ResetPasswordController : Controller
    {
        private readonly ISqlResetPasswordManager _sqlResetPasswordManager;

        public ResetPasswordController(ISqlResetPasswordManager sqlResetPasswordManager)
        {
            _sqlResetPasswordManager = sqlResetPasswordManager;
        }

        [AllowAnonymous]
        [HttpPost("GetEmail")]
        public ActionResult<ForgotPasswordResponse> GetEmail(ForgotPasswordRequest forgotPasswordRequest)
        {
             return _sqlResetPasswordManager.GetUserEmail(forgotPasswordRequest);
        }

        [AllowAnonymous]
        [HttpPost("Reset")]
        public ActionResult<ForgotPasswordResponse> ResetPassword(ForgotPasswordRequest forgotPasswordRequest)
        {
            ForgotPasswordResponse response= _sqlResetPasswordManager.ResetPassword(forgotPasswordRequest);
            return response;
        }
    }
}
