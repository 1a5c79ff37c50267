/*
 * Extension methods that add, expire and read cookies on ASP.NET request and response objects.
 * GetCookieClaim treats a cookie's value as a token, decodes it with JwtToken.DecodeToken and
 * converts one of its claims to the requested type.
 */
using System;
using System.Linq;
using System.Security.Claims;
using System.Web;
using LanreVex.BackOffice.Helpers.Security;

namespace LanreVex.BackOffice.Helpers
{
    public static class CookieHelper
    {
        /// <summary>
        /// Only name, value and expiry are set; every other cookie attribute keeps its default.
        /// </summary>
        public static void CreateCookie(this HttpResponseBase response, string name, string value, DateTime expiration)
        {
            response.Cookies.Add(new HttpCookie(name)
            {
                Value = value,
                Expires = expiration
            });
        }

        public static void RemoveCookie(this HttpResponseBase response, string name)
        {
            // Setting the expiry to a day in the past makes the browser drop the cookie when this
            // response arrives.
            response.Cookies[name].Expires = DateTime.Now.AddDays(-1d);
        }

        public static T GetCookieClaim<T>(this HttpRequestBase request, string cookieName, string claimName)
        {
            var cookieClaims = request.Cookies[cookieName] != null ? JwtToken.DecodeToken(request.Cookies[cookieName].Value.ToString()) : null;
            Claim resultClaim = cookieClaims != null ? cookieClaims.FirstOrDefault(claim => claim.Type == claimName) : null;

            // The first claim whose Type matches is used. For T of int?, a value "42" converts
            // through int to 42. A missing cookie or claim yields null, which only reference or
            // Nullable types can hold.
            return (T)(resultClaim == null ? null : Convert.ChangeType(resultClaim.Value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T)));
        }
    }
}
