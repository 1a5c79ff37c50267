/*
 * Exposes two GET endpoints under api/v1/pa-news that fetch host upgrade news through
 * IPaNewsClient, always asking for 10 items from the configured PaNewsApiUrl. The
 * database-specific endpoint first adds the requested database as a claim on the caller's
 * identity. It then asks the system-parameter manager whether this is a host database, and fetches
 * news only if it is.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.SelsaVia;
using LanreVex.SelsaVia.Interfaces;
using PaNewsReference;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Http;
using System.Security.Claims;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/pa-news")]
    public class PaNewsController : ControllerBase
    {

        /// <summary>
        /// Read once from IOptions in the constructor; only PaNewsApiUrl is used here.
        /// </summary>
        private readonly AppSettings _appSettings;
        private readonly IPaNewsClient _paNewsClient;
        private readonly ITPaSysParamSysSuperManager _sysParamSysSuperManager;

        public PaNewsController(IOptions<AppSettings> appSettings, IPaNewsClient paNewsClient, ITPaSysParamSysSuperManager sysParamSysSuperManager)
        {
            _appSettings = appSettings.Value;
            _paNewsClient = paNewsClient;
            _sysParamSysSuperManager = sysParamSysSuperManager;
        }

        [Microsoft.AspNetCore.Mvc.HttpGet]
        [Route("get-host-upgrade-news")]
        public async Task<List<PaNews>> GetHostUpgradeNews(string sn)
        {
            // The 10 and the empty string are passed unchanged to the client on every call, and sn
            // is forwarded without checks.
            List<PaNews> result = await _paNewsClient.GetHostUpradeNewsList(sn, 10, string.Empty, _appSettings.PaNewsApiUrl);
            return result;
        }

        [Microsoft.AspNetCore.Mvc.HttpGet]
        [Route("get-db-host-upgrade-news")]
        public async Task<List<PaNews>> GetDbHostUpgradeNews(string sn, string db)
        {
            // A missing db gives null rather than an empty list, so callers can tell "no database
            // given" apart from "not a host database".
            if (string.IsNullOrEmpty(db))
            {
                return null;
            }
            try
            {
                // The claim is added before IsHostDb runs, so the check happens with the requested
                // database on this request's identity. If the identity is not a ClaimsIdentity,
                // the exception goes to the catch below and null is returned.
                var identity = HttpContext.User.Identity as ClaimsIdentity;                
                identity.AddClaim(new Claim("PantheonWebApiClaim/Domain", db));

                var result = _sysParamSysSuperManager.IsHostDb();

                if (result)
                {
                    var hostNews = await _paNewsClient.GetHostUpradeNewsList(sn, 10, string.Empty, _appSettings.PaNewsApiUrl);
                    return hostNews;
                }
            }
            catch (Exception)
            {
                // Any failure, including one from the news client, returns null, the same as a
                // missing db.
                return null;
            }
            return new List<PaNews>(); //return empty list
        }
    }
}
