/*
 * Refreshes licences on the document platform for the caller's domain, but only when at least one
 * web licence is configured. Refresh checks GetWebLicences, then passes the caller's API
 * credentials from the session cache and the caller's domain to RefreshLicences. RefreshLicences
 * calls UpdateInfo, marks the domain as refreshed in the licence refresh cache and logs the
 * outcome.
 */
using System;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Constants;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Services.Implementations.v2
{
    public class LicenceV2Service : ILicenceV2Service
    {
        private readonly ITPaSysLicenceManager _sysLicenceManager;
        private readonly ILogger<LicenceV2Service> _logger;
        private readonly IPAASApiDocumentClient _paasApiClient;
        private readonly ISessionCache _sessionCache;
        private readonly ILicenceRefreshCache _licenceRefreshCache;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;

        public LicenceV2Service(ITPaSysLicenceManager sysLicenceManager, ILogger<LicenceV2Service> logger, IPAASApiDocumentClient paasApiClient, ISessionCache sessionCache, ILicenceRefreshCache licenceRefreshCache, IHttpContextAccessor httpContextAccessor)
        {
            _sysLicenceManager = sysLicenceManager;
            _logger = logger;
            _paasApiClient = paasApiClient;
            _sessionCache = sessionCache;
            _licenceRefreshCache = licenceRefreshCache;
            _httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// The bool from RefreshLicences is discarded, so callers of Refresh cannot tell whether
        /// the refresh succeeded.
        /// </summary>
        public async Task Refresh()
        {
            if (GetWebLicences().Any())
            {
                await RefreshLicences(UserClaimsHelper.WFApiData(User, _sessionCache), UserClaimsHelper.Domain(User));
            }
        }

        /// <summary>
        /// Maps only code, name and description. The Any() call in Refresh evaluates this
        /// projection.
        /// </summary>
        public IQueryable<SysLicence> GetWebLicences()
        {
            return _sysLicenceManager.GetWebLicences()
                .Select(x => new SysLicence
                {
                    Code = x.AcCode,
                    Name = x.AcName,
                    Description = x.AcDescription
                });
        }

        /// <summary>
        /// paasApiURL keeps its null default on the call from Refresh and is passed unchanged to
        /// UpdateInfo.
        /// </summary>
        private async Task<bool> RefreshLicences(WFApiData wfAuth, string domain, string paasApiURL = null)
        {
            // Start time for the Duration logged in both branches, read as local time.
            var utcNow = DateTime.Now;
            try
            {
                var updateInfo = await _paasApiClient.UpdateInfo(wfAuth, paasApiURL);
                // The last-refreshed mark is set only after UpdateInfo completes without throwing.
                _licenceRefreshCache.UpdateLastRefreshed(domain);

                // The whole UpdateInfo result is serialized into the log message.
                _logger.Log(new LogModelOut
                {
                    Action = "Refresh licences via PAAS",
                    Area = LogAreas.Common,
                    Message = $"PAAS response: {JsonConvert.SerializeObject(updateInfo)}",
                    Status = LogStates.Successful,
                    LogLevel = LogLevels.Information,
                    Request = Newtonsoft.Json.JsonConvert.SerializeObject(new
                    {
                        Duration = DateTime.Now - utcNow,
                        TimeStamp = DateTime.Now
                    })
                });

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the cache update, is logged at information
                // level with status Unsuccessful and ends in false.
                _logger.Log(new LogModelOut
                {
                    Action = "Refresh licences via PAAS",
                    Area = LogAreas.Common,
                    Message = $"Error while refreshing licences: {ex.Message}",
                    Status = LogStates.Unsuccessful,
                    LogLevel = LogLevels.Information,
                    Request = Newtonsoft.Json.JsonConvert.SerializeObject(new
                    {
                        Duration = DateTime.Now - utcNow,
                        TimeStamp = DateTime.Now
                    })
                });
            }
            return false;
        }
    }
}
