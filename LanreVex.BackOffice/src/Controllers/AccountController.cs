using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Staff sign-in and sign-out; the login service checks the credentials, the licence seats
    /// and the blockade, and signs the claims into the application cookie.
    /// </summary>
    public class AccountController : SeltatixController
    {
        private readonly ILoginService _loginService;

        public AccountController(IAuthInfo authInfo, ILoginService loginService) : base(authInfo)
        {
            _loginService = loginService;
        }

        [AllowAnonymous]
        [HttpGet]
        public ActionResult LogIn()
        {
            return View(new LoginViewModel());
        }

        [AllowAnonymous]
        [HttpPost]
        public async Task<ActionResult> LogIn(LoginViewModel loginModel)
        {
            this.Validate(loginModel);
            if (!ModelState.IsValid)
            {
                return View(loginModel);
            }

            var status = await _loginService.LogIn(loginModel, User.Identity as ClaimsIdentity, Request.GetOwinContext(), _authInfo);
            if (!status.Success)
            {
                // The password is not rendered back into the form.
                loginModel.Password = string.Empty;
                ModelState.AddModelError(string.Empty, status.Message);
                return View(loginModel);
            }

            return RedirectToAction("Index", "Dashboard");
        }

        [AllowAnonymous]
        public ActionResult RedirectToLogin()
        {
            Session.Abandon();
            return RedirectToAction("LogIn");
        }

        public async Task<ActionResult> LogOut()
        {
            await _loginService.LogOut(User.Identity as ClaimsIdentity, Request.GetOwinContext(), Session, Response);
            return RedirectToAction("LogIn");
        }

        [AllowAnonymous]
        public ActionResult NoPermissions()
        {
            return View();
        }
    }
}
