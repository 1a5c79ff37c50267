/*
 * Lets the signed-in user read, switch on or switch off a trace key kept in the session cache
 * under their domain and username.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Models;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using System;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class TraceController : ControllerBase
    {
        private readonly ISessionCache _sessionCache;
        
        public TraceController(ISessionCache sessionCache)
        {
            _sessionCache = sessionCache;
        }

        [HttpGet("[action]")]
        public string GetTraceKey()
        {
            var si = _sessionCache.Get(UserClaimsHelper.Domain(User), UserClaimsHelper.Username(User));
            // A user with no cached session gets an empty string instead of an error.
            if (si == null)
                return string.Empty;
            return si.TraceKey;
        }

        [HttpGet("[action]/{active}")]
        public async Task<string> SetTraceKey(bool active)
        {
            var domain = UserClaimsHelper.Domain(User);
            var user = UserClaimsHelper.Username(User);
            if(active)
            {
                // Switching on makes a fresh GUID each time, replacing any earlier key, and
                // returns it to the caller.
                var key = Guid.NewGuid().ToString();
                _sessionCache.SetTrace(domain, user, key);
                return key;
            }
            // Switching off stores an empty string, which GetTraceKey then returns.
            _sessionCache.SetTrace(domain,user,string.Empty);
            return string.Empty;
        }
    }
}
