using System.Web.Mvc;
using Microsoft.Owin.Security;

namespace LanreVex.BackOffice.App_Start
{
    public class AuthConfig
    {
        /// <summary>
        /// Every request takes its user from the application cookie that the login signs in.
        /// </summary>
        public static void RegisterAuth()
        {
            GlobalFilters.Filters.Add(new CookieAuthenticationFilter());
        }
    }
}
