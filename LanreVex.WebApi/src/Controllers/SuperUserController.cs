/*
 * Exposes two anonymous checks. One asks the licence service, at the configured API URL, whether a
 * user's host is enabled. The other finds the site for a domain and asks the upgrade manager
 * whether that site's database is in single-user mode. Settings are read from options once, at
 * construction. The site lookup must run first because it supplies the database name that the
 * upgrade check needs.
 */
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [AllowAnonymous]
    [ApiController]
    [Route("api/[controller]")]
    public class SuperUserController : Controller
    {
        private readonly AppSettings _appSettings;
        private readonly ITaldalixLicenses _taldalixLicenses;
        private readonly IDbUpgradeManager _dbUpgradeManager;
        private readonly ISiteManager _siteManager;

        public SuperUserController(
            IOptions<AppSettings> appSettings,
            ITaldalixLicenses taldalixLicenses,
            IDbUpgradeManager dbUpgradeManager,
            ISiteManager siteManager)
        {
            _appSettings = appSettings.Value;
            _taldalixLicenses = taldalixLicenses;
            _dbUpgradeManager = dbUpgradeManager;
            _siteManager = siteManager;
        }

        /// <summary>
        /// Returns whether the host of a user is blocked
        /// </summary>
        [HttpGet]
        [Route("CheckIsBlockade/{userId}")]
        public async Task<ActionResult<bool>> CheckIsBlockade(string userId)
        {
            var response = await _taldalixLicenses.GetHostStatus(userId, "", _appSettings.TaldalixApiUrl);

            // Any status other than exactly "enabled" counts as blocked, so an empty or unexpected
            // reply also returns true.
            return response != "enabled";
        }

        [HttpGet]
        [Route("CheckIsDbUpgrade")]
        public async Task<ActionResult<bool>> CheckIsDbUpgrade(string domain)
        {
            var site = _siteManager.FindByDomainName(domain);
            if (site == null)
            {
                // An unknown domain reports false rather than 404.
                return false;
            }

            var claimsIdentity = this.HttpContext.User.Identity as ClaimsIdentity;
            // The domain claim and a check flag are added to the current request's identity before
            // the upgrade manager runs, so they are present on it during that call.
            claimsIdentity.AddClaim(new Claim("PantheonWebApiClaim/Domain", domain));
            claimsIdentity.AddClaim(new Claim("PantheonWebApiClaim/DbModeCheck", "T"));

            var response = _dbUpgradeManager.IsDatabaseInSingleUserMode(site.DatabaseName);
            return response;
        }
    }
}
