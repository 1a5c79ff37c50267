/*
 * Extension methods that read the signed-in user's values back from the custom claims, each by its
 * CustomClaimTypes key. Most string getters turn a missing or empty claim into null, the flags
 * default to false and Id to 0. WFApiData also reads the password for the domain and username pair
 * from the session cache and adds an encrypted form of it.
 */
using LanreVex.WebApi.Enums;
using LanreVex.WFApi.Contracts;
using System.Security.Claims;
using System.Security.Principal;
using LanreVex.WebApiDomain.Helpers;
using static SELTATIX.Contracts.Enums.Localization;
using SELTATIX.Contracts.Helpers;

namespace LanreVex.WebApi.Helpers
{
    public static class UserClaimsHelper
    {
        /// <summary>
        /// Only a missing or empty UserId claim gives 0; a non-numeric one makes int.Parse throw.
        /// </summary>
        public static int Id(this ClaimsPrincipal user)
        {
            var id = user.FindFirstValue(CustomClaimTypes.UserId);
            return string.IsNullOrEmpty(id) ? 0 : int.Parse(id);
        }

        public static string Domain(this ClaimsPrincipal user)
        {
            var domain = user.FindFirstValue(CustomClaimTypes.Domain);
            return string.IsNullOrEmpty(domain) ? null : domain;
        }

        public static string Username(this ClaimsPrincipal user)
        {
            var username = user.FindFirstValue(CustomClaimTypes.DatabaseUsername);
            return string.IsNullOrEmpty(username) ? null : username;
        }

        public static string Password(this ClaimsPrincipal user)
        {
            var password = user.FindFirstValue(CustomClaimTypes.DatabasePassword);
            return string.IsNullOrEmpty(password) ? null : password;

        }

        public static string AcSubject(this ClaimsPrincipal user)
        {
            var acSubject = user.FindFirstValue(CustomClaimTypes.AcSubject);
            return string.IsNullOrEmpty(acSubject) ? null : acSubject;
        }

        public static string DatabaseUserId(this ClaimsPrincipal user)
        {
            var databaselUserId = user.FindFirstValue(CustomClaimTypes.DatabaseUserId);
            return string.IsNullOrEmpty(databaselUserId) ? null : databaselUserId;
        }

        /// <summary>
        /// Calls sessionCache.Get four times with the same domain and username claims and reads
        /// Password and paWeb straight off each result. Password is the value produced by
        /// FullPasswordEncrypt with the paWeb flag, and PlainPassword is the cached text itself.
        /// </summary>
        public static WFApiData WFApiData(this ClaimsPrincipal user, ISessionCache sessionCache)
        {
            var domain = user.FindFirstValue(CustomClaimTypes.Domain);
            var username = user.FindFirstValue(CustomClaimTypes.DatabaseUsername);

            return new WFApiData
            {
                Domain = domain,
                Username = username,
                Password = sessionCache.Get(domain, username).Password.FullPasswordEncrypt(sessionCache.Get(domain, username).paWeb),
                PlainPassword = sessionCache.Get(domain, username).Password,
                isSeltatixWeb = sessionCache.Get(domain, username).paWeb
            };
        }

        /// <summary>
        /// Passes the raw claim, which may be null, to Localization.Parse; that method decides how
        /// a missing claim maps.
        /// </summary>
        public static Code Localization(this ClaimsPrincipal user)
        {
            var localization = user.FindFirstValue(CustomClaimTypes.Localization);
            return SELTATIX.Contracts.Enums.Localization.Parse(localization);
        }

        /// <summary>
        /// Unlike the other string getters, this returns an empty claim as is rather than null.
        /// </summary>
        public static string PrimCurrency(this ClaimsPrincipal user)
        {
            return user.FindFirstValue(CustomClaimTypes.PrimCurrency);
        }

        /// <summary>
        /// bool.TryParse ignores case and surrounding spaces, so "True" and "true" both count;
        /// anything else, a missing claim included, gives false.
        /// </summary>
        public static bool IsDemo(this ClaimsPrincipal user)
        {
            bool.TryParse(user.FindFirstValue(CustomClaimTypes.IsDemo), out var isDemo);
            return isDemo;
        }

        public static bool IsInServerFiscalization(this ClaimsPrincipal user)
        {
            bool.TryParse(user.FindFirstValue(CustomClaimTypes.IsInServerFiscalization), out var isInServerFiscalization);
            return isInServerFiscalization;
        }
    }
}
