/*
 * Runs on each request before the next component. It advances the session's activity time or ends
 * an expired session, then passes the request on whatever the result.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace LanreVex.WebApi.Security.AuthSession
{
    public class AuthSessionMiddleware
    {
        private readonly RequestDelegate _next;
        public AuthSessionMiddleware(RequestDelegate next) => _next = next;

        public async Task Invoke(HttpContext context, IAuthSessionService authSessionService)
        {
            authSessionService.ValidateAndTouchSession();
            await _next(context);
        }
    }
}
