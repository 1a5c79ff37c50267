/*
 * Login2FaModel extends the login form with a phone number and a token. LoginResult reports a
 * login attempt's outcome, identity, redirect, token, and whether to log out.
 */
using System.Security.Claims;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
    public class Login2FaModel : LoginViewModel
    {
        public string PhoneNumber { get; set; }
        public string Token { get; set; }
    }

    public class LoginResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public ClaimsIdentity Identity { get; set; }
        public ActionResult RedirectResult { get; set; }
        public string Token { get; set; }
        public bool ShouldLogOut { get; set; }
    }
}
