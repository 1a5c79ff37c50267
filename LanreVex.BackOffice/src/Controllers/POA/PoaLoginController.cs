/*
 * Runs the login lifecycle. GET LogIn reads the browser from the user agent for the view. POST
 * LogIn checks credentials through IAccountService in two stages, then signs in with an OWIN
 * cookie and a PoaAuthCookie marker. LogOut expires that marker and passes teardown to the account
 * service. RedirectToLogin, which the classification controller uses for authentication failures,
 * resets session, cookies and claims before returning to GET LogIn.
 */
using System;
using System.Configuration;
using System.Security.Authentication;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using Microsoft.Owin.Security;
using Newtonsoft.Json;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers.POA
{
    /// <summary>
    /// Controller for LogIn, RedirectToLogin, LogOut actions
    /// </summary>
    public class PoaLoginController : SeltatixController
    {
        private readonly IAccountService _accountService;

        public PoaLoginController(IAuthInfo authInfo, IAccountService accountService) : base(authInfo)
        {
            _accountService = accountService;
        }

        /// <summary>
        /// Return POA LogIn view
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public ActionResult LogIn(string applicationName = "")
        {
            var loginViewModel = new LoginViewModel();
            loginViewModel.PoaApplicationName = applicationName;
            // A missing user agent becomes an empty string, so no branch below matches and the
            // Unknown defaults stay.
            string userAgent = Request.UserAgent ?? "";
            string browserName = "Unknown Browser";
            string browserVersion = "Unknown Version";
            // Branch order matters: Edge agents also contain Chrome and Safari tokens, and Chrome
            // agents contain Safari, so Edge is tested before Chrome and Chrome before Safari, and
            // only the first match counts.
            bool isOldIE = false;

            // Internet Explorer 
            if (userAgent.Contains("MSIE"))
            {
                browserName = "Internet Explorer";
                // The version runs from after "MSIE " up to the next semicolon, so "MSIE X.Y;"
                // gives "X.Y".
                int index = userAgent.IndexOf("MSIE") + 5; // Skip "MSIE "
                int endIndex = userAgent.IndexOf(";", index);
                browserVersion = userAgent.Substring(index, endIndex - index);
                isOldIE = true;
            }
            else if (userAgent.Contains("Trident/7.0"))
            {
                browserName = "Internet Explorer";
                // Internet Explorer 11 agents carry Trident/7.0 and no MSIE token, so the version
                // is fixed instead of parsed.
                browserVersion = "11";
                isOldIE = true;
            }
            // Microsoft Edge
            else if (userAgent.Contains("Edg"))
            {
                browserName = "Microsoft Edge";
                int index = userAgent.IndexOf("Edg/") + 4; // Skip "Edg/"
                // The version is the text after the marker up to the next space, so "Edg/X.Y Z"
                // gives "X.Y"; the branches below parse the same way.
                browserVersion = userAgent.Substring(index).Split(' ')[0];
            }
            // Google Chrome
            else if (userAgent.Contains("Chrome"))
            {
                browserName = "Google Chrome";
                int index = userAgent.IndexOf("Chrome/") + 7; // Skip "Chrome/"
                browserVersion = userAgent.Substring(index).Split(' ')[0];
            }
            // Mozilla Firefox
            else if (userAgent.Contains("Firefox"))
            {
                browserName = "Mozilla Firefox";
                int index = userAgent.IndexOf("Firefox/") + 8; // Skip "Firefox/"
                browserVersion = userAgent.Substring(index).Split(' ')[0];
            }
            // Safari
            else if (userAgent.Contains("Safari") && userAgent.Contains("Version"))
            {
                browserName = "Safari";
                int index = userAgent.IndexOf("Version/") + 8; // Skip "Version/"
                browserVersion = userAgent.Substring(index).Split(' ')[0];
            }
            // isOldIE is true only for the two Internet Explorer branches.
            ViewBag.IsOldIE = isOldIE;
            ViewBag.BrowserName = browserName;
            ViewBag.BrowserVersion = browserVersion;
            return View(loginViewModel);
        }

        /// <summary>
        /// Redirects to POA LogIn view
        /// </summary>
        [AllowAnonymous]
        public ActionResult RedirectToLogin(string applicationName = "")
        {
            Session.Abandon(); // Remove session
            // Both cookies are overwritten with empty values, so the old session id and sign-in
            // ticket are no longer presented.
            Response.Cookies.Add(new System.Web.HttpCookie("ASP.NET_SessionId", ""));
            Response.Cookies.Add(new System.Web.HttpCookie(".AspNet.ApplicationCookie", "")); // clear cookie
            ClearClaims();
            return RedirectToAction("LogIn", new { applicationName = applicationName });
        }

        /// <summary>
        /// Login to POA app
        /// </summary>
        /// <param name="loginModel">Model from the LogIn view</param>
        [AllowAnonymous]
        [HttpPost]
        public async Task<ActionResult> LogIn(LoginViewModel loginModel)
        {
            try
            {
                // Validate is called explicitly and its outcome is read from ModelState; an
                // invalid model re-renders the form with its errors.
                this.Validate(loginModel);
                if (!ModelState.IsValid)
                {
                    return View("Login", loginModel);
                }

                // Leftover BoClaim values are removed before the new credentials are checked.
                ClearClaims();

                var login = await _accountService.LoginAsync(loginModel);

                if (!login.Success)
                {
                    // The password is blanked so it is not rendered back into the form next to the
                    // service's error message.
                    loginModel.Password = string.Empty;
                    ModelState.AddModelError(string.Empty, login.ErrorMessage);
                    return View("Login", loginModel);
                }
                
                // A second, application-specific check runs on the successful result; if it fails,
                // the form re-renders without an error being added here.
                login = await _accountService.HandlePoaSpecificLoginPOA(login, loginModel);
                if(!login.Success)
                {
                    return View("Login", loginModel);
                }

                // The OWIN ticket is persistent and lasts TokenValidityHours; a setting of 8 makes
                // the ticket and PoaAuthCookie both expire eight hours later. A missing setting
                // converts to 0, and a non-numeric one throws into the catch below.
                Request.GetOwinContext().Authentication.SignIn(new AuthenticationProperties { IsPersistent = true, ExpiresUtc = DateTime.Now.AddHours(Convert.ToInt32(ConfigurationManager.AppSettings.Get("TokenValidityHours"))) }, login.Identity);

                var authCookie = new HttpCookie("PoaAuthCookie", "true");
                authCookie.Expires = DateTime.UtcNow.AddHours(Convert.ToInt32(ConfigurationManager.AppSettings.Get("TokenValidityHours")));
                Response.Cookies.Add(authCookie);

                return RedirectToAction("Index", "PoaClassification");
            }
            catch (Exception ex)
            {
                // Any exception shows the generic invalid-login message with a new empty model, so
                // the entered user name and application name are not kept.
                ModelState.AddModelError(string.Empty, Localizer.Loc.InvalidLogin);
                return View("Login", new LoginViewModel());
            }
        }

        /// <summary>
        ///  Logout
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> LogOut()
        {
            // The application name is captured before the account service runs and is used for the
            // final redirect.
            var appName = CurrentUser.POAApplicationName;
            var identity = User.Identity as ClaimsIdentity;
            var owinContext = Request.GetOwinContext();

            if (Request.Cookies["PoaAuthCookie"] != null)
            {
                // Sending the cookie again with an expiry TokenValidityHours in the past makes the
                // browser delete it; this only happens when the request carried it.
                HttpCookie authCookie = new HttpCookie("PoaAuthCookie");
                authCookie.Expires = DateTime.Now.AddHours(-Convert.ToInt32(ConfigurationManager.AppSettings.Get("TokenValidityHours")));
                Response.Cookies.Add(authCookie);
            }
            await _accountService.LogOutPOA(identity, owinContext, Session, Response);
            return RedirectToAction("LogIn", "PoaLogin",new { applicationName = appName});
        }

        /// <summary>
        ///  Clear claims
        /// </summary>
        private void ClearClaims()
        {
            // If the current user is not a ClaimsPrincipal, nothing is removed.
            var principle = HttpContext.User as ClaimsPrincipal;
            if (principle != null)
            {
                // Only the first claim of each type is removed, so a repeated claim type would
                // keep its other entries.
                var claim = principle.FindFirst("BoClaim/ApiUrl");
                if (claim != null)
                {
                    ((ClaimsIdentity)principle.Identity).RemoveClaim(claim);
                }
                claim = principle.FindFirst("BoClaim/DomainName");
                if (claim != null)
                {
                    ((ClaimsIdentity)principle.Identity).RemoveClaim(claim);
                }
                claim = principle.FindFirst("BoClaim/PantheonWebApiToken");
                if (claim != null)
                {
                    ((ClaimsIdentity)principle.Identity).RemoveClaim(claim);
                }
            }
        }
    }
}
