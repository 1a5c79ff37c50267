/*
 * Handles the ASP.NET application events: startup registration, a global error handler and an
 * end-of-request 404 check. Application_Error sends authentication and authorization failures to a
 * login or no-permission page. It can append other errors to a daily log file. Unless
 * ShowExceptionErrors is "true", it redirects to the error pages. Application_EndRequest turns any
 * 404 status into a redirect to the 404 page.
 */
using LanreVex.BackOffice.App_Start;
using LanreVex.BackOffice.Authorization;
using LanreVex_Data.Localizations;
using System;
using System.Configuration;
using System.IO;
using System.Security.Authentication;
using System.Web;
using System.Web.Mvc;
using System.Web.Optimization;
using System.Web.Routing;

namespace LanreVex.BackOffice
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // Any startup failure is rethrown, so the app does not keep running with only the
            // registrations that finished before the failing step.
            try
            {
                AreaRegistration.RegisterAllAreas();

                Localizer.Loc.LoadTranslations();

                RouteConfig.RegisterRoutes(RouteTable.Routes);

                FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);

                AuthConfig.RegisterAuth();

                BundleConfig.RegisterBundles(BundleTable.Bundles);

                AutoMapperConfiguration.RegisterMappings();

            }
            catch (Exception)
            {
                throw;
            }
        }

        protected void Application_Error()
        {
            Exception ex = Server.GetLastError();

            if (ex == null)
            {
                return;
            }
            else if (ex is AuthenticationException)
            {
                // Clearing the error suppresses ASP.NET's own error page, and Response.End stops
                // the pipeline after the redirect.
                Server.ClearError();
                Response.Clear();

                // When a POA application name is set, the user goes back through the POA login
                // with that name in the query string, not the account login.
                if (!string.IsNullOrEmpty(CurrentUser.POAApplicationName))
                {
                    // With ApplicationPath "/" the concatenation gives "//PoaLogin/...", and
                    // Replace collapses it to "/PoaLogin/..."; under "/bo" it stays
                    // "/bo/PoaLogin/...".
                    Response.Redirect(Path.Combine(Request.ApplicationPath + $"/PoaLogin/RedirectToLogin?applicationName={CurrentUser.POAApplicationName}").Replace("//", "/"));
                }
                else
                {
                    Response.Redirect(Path.Combine(Request.ApplicationPath + $"/Account/RedirectToLogin").Replace("//", "/"));
                }
                Response.End();

                return;
            }
            else if (ex is UnauthorizedAccessException)
            {
                Server.ClearError();
                Response.Clear();

                if (!string.IsNullOrEmpty(CurrentUser.POAApplicationName))
                {
                    Response.Redirect(Path.Combine(Request.ApplicationPath + $"/PoaLogin/RedirectToLogin?applicationName={CurrentUser.POAApplicationName}").Replace("//", "/"));
                }
                else
                {
                    // Without POA, denied access lands on NoPermissions instead of the login page.
                    Response.Redirect(Path.Combine(Request.ApplicationPath + $"/Account/NoPermissions").Replace("//", "/"));
                }
                Response.End();

                return;
            }

            int statusCode = 0;
            if (ex is HttpException)
            {
                statusCode = (ex as HttpException).GetHttpCode();
            }

            // 404s are never logged. Every other error, including non-HTTP ones whose statusCode
            // stays 0, is appended when ExceptionLogging is "true" in any letter case.
            if (statusCode != 404)
            {
                if (ConfigurationManager.AppSettings.Get("ExceptionLogging")?.ToLower() == "true")
                {
                    string message = ex.Message + "\nSTACKTRACE: " + ex.StackTrace + "\n----------------------------------\n";
                    // There is one file per day in the application base directory, named from the
                    // current date and opened for appending.
                    using (StreamWriter file = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExceptionLog" + DateTime.Now.Date.ToString("yyyy-MM-dd") + ".txt"), true))
                    {
                        try
                        {
                            file.WriteLine(message);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            if (ConfigurationManager.AppSettings.Get("ShowExceptionErrors")?.ToLower() != "true")
            {
                if (statusCode != 404)
                {
                    // Skipping the redirect while already on /error keeps a failing error page
                    // from redirecting to itself.
                    if (!Request.Path.ToLower().Equals("/error"))
                    {
                        Response.Clear();
                        Response.Redirect(Path.Combine(Request.ApplicationPath + $"/Error").Replace("//", "/"));
                    }
                }

                if (statusCode == 404)
                {
                    Response.Clear();
                    // The full requested URL is passed along URL-encoded as requestedUrl.
                    Response.Redirect(Path.Combine(Request.ApplicationPath + $"/Error/Error404?requestedUrl={Server.UrlEncode(HttpContext.Current.Request.Url.ToString())}").Replace("//", "/"));
                }
            }
        }

        protected void Application_EndRequest()
        {
            // This runs for every request, so a 404 set anywhere also ends at the 404 page, but
            // without requestedUrl.
            if (Context.Response.StatusCode == 404)
            {
                Response.Clear();
                Response.Redirect(Path.Combine(Request.ApplicationPath + $"/Error/Error404").Replace("//", "/"));
            }
        }
    }
}
