/*
 * Lists web licences from the licence manager as SysLicence projections and triggers a licence
 * refresh through the PAAS document client. RefreshLicences calls UpdateInfo, records the refresh
 * for the domain in the refresh cache, logs the serialized response with timing, and returns true.
 * Any exception is logged with its message and turns into false.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Implementations
{
    public class LicenceService: ILicenceService
    {
        private readonly ITPaSysLicenceManager _sysLicenceManager;
        private readonly ILogger<LicenceService> _logger;

        private readonly IPAASApiDocumentClient _paasApiClient;
        
        private readonly ISessionCache _sessionCache;
        private readonly ILicenceRefreshCache _licenceRefreshCache;

        public LicenceService(
            ITPaSysLicenceManager sysLicenceManager,
            ILogger<LicenceService> logger,
            IPAASApiDocumentClient paasApiClient,
            ISessionCache sessionCache,
            ILicenceRefreshCache licenceRefreshCache)
        {
            _sysLicenceManager = sysLicenceManager;
            _logger = logger;
            _paasApiClient = paasApiClient;
            _sessionCache = sessionCache;
            _licenceRefreshCache = licenceRefreshCache;
        }

        public IQueryable<SysLicence> GetWebLicences()
        {
            // The projection stays an IQueryable, so the Select runs wherever the caller executes
            // the query. Only Code, Name and Description are filled.
            return _sysLicenceManager.GetWebLicences().Select(x => new SysLicence() { Code = x.AcCode, Name = x.AcName, Description = x.AcDescription });
        }

        public async Task<bool> RefreshLicences(WFApiData wfAuth, string domain, string paasApiURL = null)
        {

            // Captured before the PAAS call so the logged duration includes the whole request.
            var start = DateTime.Now;

            try
            {
                var response = await _paasApiClient.UpdateInfo(wfAuth, paasApiURL);

                // Runs only after UpdateInfo returns without throwing, so a failed call leaves the
                // domain's last-refreshed entry untouched.
                _licenceRefreshCache.UpdateLastRefreshed(domain);
                
                // The response is serialized to JSON for the message. The Start entry holds the
                // elapsed TimeSpan since the call began, and End holds the current time.
                _logger.Log(new LogModelOut()
                {
                    Action = "Refresh licences via PAAS",
                    Message = $"PAAS response: {JsonConvert.SerializeObject(response)}",
                    Status = (int)Contracts.Enums.LogStatus.Ok,
                    LogLevel = (int)LogLevel.Information,
                    Request = JsonConvert.SerializeObject((new { Start = DateTime.Now - start, End = DateTime.Now })),
                });
                
                return true;
            }
            catch (Exception e)
            {
                // Any exception from UpdateInfo or UpdateLastRefreshed ends here and is not
                // rethrown, so callers see only false. Only the message text is logged, not the
                // stack trace.
                _logger.Log(new LogModelOut()
                {
                    Action = "Refresh licences via PAAS",
                    Message = $"Error while refreshing licences: {e.Message}", 
                    Status = (int)Contracts.Enums.LogStatus.Ok,
                    LogLevel = (int)LogLevel.Information,
                    Request = JsonConvert.SerializeObject((new { Start = DateTime.Now - start, End = DateTime.Now })),
                });
            }

            return false;
        }
    }
}
