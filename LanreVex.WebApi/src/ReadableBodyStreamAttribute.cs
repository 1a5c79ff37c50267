/*
 * Buffers the request body during the authorization filter stage, so later code can rewind and
 * read it again.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace LanreVex.WebApi
{
    public class ReadableBodyStreamAttribute : AuthorizeAttribute, IAuthorizationFilter
    {
        public void OnAuthorization(AuthorizationFilterContext context)
        {
            var httpRequest = context.HttpContext.Request;
            // Authorization filters run before model binding, so buffering is switched on before
            // anything reads the body.
            httpRequest.EnableBuffering();
        }
    }
}
