/*
 * Authorization filter that returns 401 unless the caller is authenticated, has a non-zero user id
 * and a domain claim, and has an entry in the user auth cache.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApi.Helpers;
using Microsoft.Extensions.DependencyInjection;

namespace LanreVex.WebApi.Security
{
    public class SeltatixAuthorize : System.Attribute, IAuthorizationFilter
    {
        public void OnAuthorization(AuthorizationFilterContext context)
        {
            Microsoft.AspNetCore.Http.HttpContext httpcontext = context.HttpContext;

            var user = httpcontext.User;
            if (user is null || !user.Identity.IsAuthenticated)
            {
                context.Result = new UnauthorizedResult();
                return;
            }

            // --- Validate User Claims Data ---
            var userId = UserClaimsHelper.Id(user);
            // Single throws when the domain claim is missing or repeated, so such a principal ends
            // in an exception rather than a 401.
            var userDomain = user.Claims
                .Where(c => c.Type == "PantheonWebApiClaim/Domain")
                .Single().Value;

            if (userId == 0 || string.IsNullOrEmpty(userDomain))
            {
                context.Result = new UnauthorizedResult();
                return;
            }

            // --- Validate User Auth Data ---
            var userauthcache = httpcontext.RequestServices.GetService<IUserAuthCache>();

            // CacheKey builds a domain-userId key. Once logout removes that entry, this check
            // refuses the user.
            var userAuth = userauthcache.Get(userauthcache.CacheKey(userDomain, userId));
            if (userAuth is null)
            {
                context.Result = new UnauthorizedResult();
                return;
            }
        }
    }
}
