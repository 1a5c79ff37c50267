/*
 * Authorization filter attribute that answers 401 unless four conditions hold: the user is
 * authenticated, has a nonzero user id, has a non-empty domain claim, and has a UserAuth entry in
 * the request's IUserAuthCache. Leaving context.Result unset lets the action run.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security.UserAuth;
using System;
using System.Linq;
using System.Security.Claims;

namespace LanreVex.WebApi.Security
{
    public class SeltatixAuthorize : Attribute, IAuthorizationFilter
    {
        public void OnAuthorization(AuthorizationFilterContext context)
        {
            var httpContext = context.HttpContext;

            ClaimsPrincipal principal = httpContext.User;

            if (principal == null || !principal.Identity.IsAuthenticated)
            {
                context.Result = new UnauthorizedResult();
                return;
            }

            var userId = UserClaimsHelper.Id(principal);
            // Single requires exactly one domain claim on the principal.
            var domain = principal.Claims.Where(x => x.Type == "PantheonWebApiClaim/Domain").Single().Value;

            if (userId == 0 || string.IsNullOrEmpty(domain))
            {
                context.Result = new UnauthorizedResult();
                return;
            }

            var cacheService = httpContext.RequestServices.GetService<IUserAuthCache>();
            // The key is built the way UserAuthCache stores entries, "domain-userId", so only
            // users added under that key pass.
            var auth = cacheService.Get(cacheService.CacheKey(domain, userId));

            if (auth == null)
            {
                context.Result = new UnauthorizedResult();
                return;
            }
        }
    }
}
