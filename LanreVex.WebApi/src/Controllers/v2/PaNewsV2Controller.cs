/*
 * Serves one GET endpoint that returns the newest host-upgrade news item, or an empty 200 when
 * there is none. A host instance (IsHost in settings) asks the news client for the list directly.
 * Any other instance needs a domain: it adds that domain as a claim on the caller's identity, asks
 * the sys-param manager whether the database is a host database, and only then calls the client.
 * Both paths pass the same serial number, count and news API URL. The endpoint replies with the
 * first list item's title and URL plus the requested domain.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.SelsaVia;
using LanreVex.SelsaVia.Interfaces;
using PaNewsReference;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.v2
{
    [Route("api/v2/pa-news")]
    [ApiController]
    public class PaNewsV2Controller : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly IPaNewsClient _paNewsClient;
        private readonly ITPaSysParamSysSuperManager _sysParamSysSuperManager;

        public PaNewsV2Controller(
            IOptions<AppSettings> appSettings,
            IPaNewsClient paNewsClient,
            ITPaSysParamSysSuperManager sysParamSysSuperManager)
        {
            _appSettings = appSettings.Value;
            _paNewsClient = paNewsClient;
            _sysParamSysSuperManager = sysParamSysSuperManager;
        }

        [HttpGet("host-upgrade")]
        public async Task<ActionResult> GetHostUpgradeNews(string domain, string sn)
        {
            // Stays null when the instance is not a host and no domain was given, so that case
            // also ends in the empty 200.
            List<PaNews> result = null;

            if (_appSettings.IsHost)
            {
                result = await FetchHostUpgradeNews(sn);
            }
            else if (!string.IsNullOrEmpty(domain))
            {
                result = await FetchDbHostUpgradeNews(sn, domain);
            }

            // A null list (failure on the domain path) and an empty list (not a host database)
            // both fall through to a plain Ok with no body.
            if (result != null && result.Count > 0)
            {
                var item = result[0];
                return Ok(new 
                { 
                    title = item.Title, 
                    url = item.URL, 
                    domain 
                });
            }

            return Ok();
        }

        private async Task<List<PaNews>> FetchHostUpgradeNews(string sn)
        {
            var result = await _paNewsClient.GetHostUpradeNewsList(
                sn, 
                10, 
                string.Empty, 
                _appSettings.PaNewsApiUrl);

            return result;
        }

        private async Task<List<PaNews>> FetchDbHostUpgradeNews(string sn, string domain)
        {
            try
            {
                var identity = HttpContext.User.Identity as ClaimsIdentity;
                // The claim is added before IsHostDb is called, inside the same try block.
                identity.AddClaim(new Claim("PantheonWebApiClaim/Domain", domain));

                // A false answer skips the news call and returns an empty list instead.
                var isHostDb = _sysParamSysSuperManager.IsHostDb();
                if (isHostDb)
                {
                    var result = await _paNewsClient.GetHostUpradeNewsList(
                        sn, 
                        10, 
                        string.Empty, 
                        _appSettings.PaNewsApiUrl);
                    return result;
                }
            }
            catch
            {
                return null;
            }

            return new List<PaNews>();
        }
    }
}
