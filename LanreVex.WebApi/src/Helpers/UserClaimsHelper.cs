/*
 * Extension methods that read values from a user's claims. Most return the claim string, or null
 * when the claim is missing or empty. Id returns 0 in that case, and the boolean helpers return
 * false when the claim is absent or cannot be parsed. WFApiData combines the domain and username
 * claims with the password held in a session cache to build a credentials object.
 */
using LanreVex.WebApi.Enums;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient;
using System.Security.Claims;
using LanreVex.WebApiDomain.Helpers;
using SELTATIX.MFA;

namespace LanreVex.WebApi.Helpers
{
    public static class UserClaimsHelper
    {
        public static int Id(this ClaimsPrincipal user)
        {
            string userIdClaim = user.FindFirstValue(CustomClaimTypes.UserId);
            if (string.IsNullOrEmpty(userIdClaim)) return 0;

            // A present but non-numeric claim makes int.Parse throw; only missing or empty values
            // map to 0.
            return int.Parse(userIdClaim);
        }

        public static string Domain(this ClaimsPrincipal user)
        {
            string domain = user.FindFirstValue(CustomClaimTypes.Domain);
            if (string.IsNullOrEmpty(domain)) return null;

            return domain;
        }

        public static string Username(this ClaimsPrincipal user)
        {
            string username = user.FindFirstValue(CustomClaimTypes.DatabaseUsername);
            if (string.IsNullOrEmpty(username)) return null;

            return username;
        }

        public static string Password(this ClaimsPrincipal user)
        {
            string password = user.FindFirstValue(CustomClaimTypes.DatabasePassword);
            if (string.IsNullOrEmpty(password)) return null;

            return password;
        }

        public static string AcSubject(this ClaimsPrincipal user)
        {
            string acSubject = user.FindFirstValue(CustomClaimTypes.AcSubject);
            if (string.IsNullOrEmpty(acSubject)) return null;

            return acSubject;
        }

        public static string DatabaseUserId(this ClaimsPrincipal user)
        {
            string databaseUserId = user.FindFirstValue(CustomClaimTypes.DatabaseUserId);
            if (string.IsNullOrEmpty(databaseUserId)) return null;

            return databaseUserId;
        }

        public static WFApiData WFApiData(this ClaimsPrincipal user, ISessionCache sessionCache)
        {
            string dom = user.FindFirstValue(CustomClaimTypes.Domain);
            string username = user.FindFirstValue(CustomClaimTypes.DatabaseUsername);

            // Reads the cached entry for the raw domain and username claims, which are not
            // normalized to null the way Domain() and Username() are. Password is the cached
            // password run with paWeb through SqlPasswordHelper.FullPasswordEncrypt, while
            // PlainPassword carries the cached value as is.
            return new WFApiData()
            {
                Domain = dom,
                Username = username,
                Password = SqlPasswordHelper.FullPasswordEncrypt(sessionCache.Get(dom, username).Password, sessionCache.Get(dom, username).paWeb),
                PlainPassword = sessionCache.Get(dom, username).Password,
                isSeltatixWeb = sessionCache.Get(dom, username).paWeb
            };
        }

        public static SELTATIX.Contracts.Enums.Localization.Code Localization(this ClaimsPrincipal user)
        {
            // The raw claim value goes straight to Localization.Parse, with no empty check here.
            return SELTATIX.Contracts.Enums.Localization.Parse(user.FindFirstValue(CustomClaimTypes.Localization));
        }


        /// <summary>
        /// Unlike the helpers above, an empty claim value comes back as an empty string rather than
        /// null.
        /// </summary>
        public static string? PrimCurrency(this ClaimsPrincipal user)
        {
            return user.FindFirstValue(CustomClaimTypes.PrimCurrency);
        }
        
        public static bool IsDemo(this ClaimsPrincipal user)
        {
           // TryParse accepts "true" or "false" in any letter case. Anything else, including a
           // missing claim, leaves the result false; the same holds in IsInServerFiscalization.
           bool.TryParse(user.FindFirstValue(CustomClaimTypes.IsDemo), out bool isDemo);
           return isDemo;
        }
        
        public static bool IsInServerFiscalization(this ClaimsPrincipal user)
        {
            bool.TryParse(user.FindFirstValue(CustomClaimTypes.IsInServerFiscalization), out bool isInServerFiscalization);
           return isInServerFiscalization;
        }
    }
}
