/*
 * Reads and rewrites back-office claims on the signed-in identity. MasterSiteId reads a numeric
 * site id from a claim. UpdatePasswordClaim logs in again against the Pantheon API with the new
 * password and swaps the stored API token claim. It then asks OWIN to reissue the sign-in with the
 * changed identity.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Configuration;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Owin.Security;

namespace LanreVex.BackOffice
{
    public static class ClaimsIdentityExtensions
    {
        /// <summary>
        /// Returns 0 when the claim is absent; a present value that is not an integer makes
        /// int.Parse throw instead.
        /// </summary>
        public static int MasterSiteId(this ClaimsIdentity identity)
        {
            var siteIdClaim = identity.Claims.FirstOrDefault(claim => claim.Type == "BoClaim/MasterSiteId");

            if (siteIdClaim != null)
            {
                return int.Parse(siteIdClaim.Value);
            }
            else
            {
                return 0;
            }
        }

        public static async Task UpdatePasswordClaim(this HttpContextBase httpContext, IPrincipal user, IPantheonApiUserClient pantheonApiUserClient, string newPassword)
        {
            AuthenticationRequest request = new AuthenticationRequest
            {
                Domain = CurrentUser.DomainName,
                Username = CurrentUser.UserName,
                Password = newPassword
            };

            AuthenticationResult result = await pantheonApiUserClient.AuthenticateAsync(request);

            // On a failed login, or when the identity is not a ClaimsIdentity, nothing changes and
            // no error is raised.
            if (result.Success)
            {
                ClaimsIdentity claimsIdentity = user.Identity as ClaimsIdentity;

                if (claimsIdentity != null)
                {
                    var existingClaim = claimsIdentity.FindFirst("BoClaim/PantheonWebApiToken");

                    if (existingClaim != null)
                    {
                        claimsIdentity.RemoveClaim(existingClaim);
                    }

                    claimsIdentity.AddClaim(new Claim("BoClaim/PantheonWebApiToken", result.Token));

                    // The grant makes the cookie middleware write a new persistent cookie carrying
                    // the new token, expiring TokenValidityHours hours from now.
                    httpContext.GetOwinContext().Authentication.AuthenticationResponseGrant = new AuthenticationResponseGrant(
                          new ClaimsPrincipal(claimsIdentity),
                          new AuthenticationProperties() { IsPersistent = true, ExpiresUtc = DateTime.Now.AddHours(Convert.ToInt32(ConfigurationManager.AppSettings.Get("TokenValidityHours"))) });
                }
            }
        }
    }
}
