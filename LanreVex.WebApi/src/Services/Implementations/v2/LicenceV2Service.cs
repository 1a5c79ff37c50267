/*
 * Serves licence data for the web API: it triggers a licence refresh through the PAAS document
 * client, asks the external Taldalix licensing service for host status and for the licence counts
 * tied to the system serial number, and filters stored user licences against a supplied list.
 * Refresh runs only when at least one web licence is configured, and the per-domain refresh time
 * is recorded only after the PAAS call returns. Remote call failures are caught and logged at
 * information level, so callers receive false, null or an empty list instead of an exception.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Enums;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Implementations.v2
{
    public class LicenceV2Service : ILicenceV2Service
    {
        private readonly AppSettings _appSettings;
        private readonly ITPaSysLicenceManager _sysLicenceManager;
        private readonly ILogger<LicenceV2Service> _logger;
        private readonly IPAASApiDocumentClient _paasApiClient;
        private readonly ISessionCache _sessionCache;
        private readonly ILicenceRefreshCache _licenceRefreshCache;
        private readonly IVPaUserLicenceManager _userLicenceManager;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly ITaldalixLicenses _taldalixLicenses;
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Reads the current request's user on every access, so these methods need an active HTTP
        /// context.
        /// </summary>
        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;
        public LicenceV2Service(IOptions<AppSettings> appSettings,
            ITPaSysLicenceManager sysLicenceManager,
            ILogger<LicenceV2Service> logger,
            IPAASApiDocumentClient paasApiClient,
            ISessionCache sessionCache,
            ILicenceRefreshCache licenceRefreshCache,
            IVPaUserLicenceManager userLicenceManager,
            ITPaSysParamSysManager tPaSysParamSysManager,
            ITaldalixLicenses taldalixLicenses,
            IHttpContextAccessor httpContextAccessor)
        {
            _appSettings = appSettings.Value;
            _sysLicenceManager = sysLicenceManager;
            _logger = logger;
            _paasApiClient = paasApiClient;
            _sessionCache = sessionCache;
            _licenceRefreshCache = licenceRefreshCache;
            _userLicenceManager = userLicenceManager;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _taldalixLicenses = taldalixLicenses;
            _httpContextAccessor = httpContextAccessor;
        }
        /// <summary>
        /// Takes the WF API data, resolved through the session cache, and the domain from the
        /// signed-in user's claims.
        /// </summary>
        public Task Refresh()
        {
            return Refresh(UserClaimsHelper.WFApiData(User, _sessionCache), UserClaimsHelper.Domain(User));
        }

        /// <summary>
        /// Does nothing when no web licences exist; paasApiURL is handed to the client unchanged
        /// and may be null. The success flag from RefreshLicences is not passed back to the caller.
        /// </summary>
        public async Task Refresh(WFApiData wfApiData, string domain, string? paasApiURL = null)
        {
            if (GetWebLicences().Any())
            {
                await RefreshLicences(wfApiData, domain, paasApiURL);
            }
        }

        /// <summary>
        /// Projects licence manager rows to code, name and description; the result stays a query,
        /// so it runs only when enumerated, as Any does in Refresh.
        /// </summary>
        public IQueryable<SysLicence> GetWebLicences()
        {
            return _sysLicenceManager.GetWebLicences().Select(x => new SysLicence
            {
                Code = x.AcCode,
                Name = x.AcName,
                Description = x.AcDescription
            });
        }

        private async Task<bool> RefreshLicences(WFApiData wfAuth, string domain, string? paasApiURL = null)
        {
            // Start time used for the Took duration in both log entries.
            var stopwatch = DateTime.Now;
            try
            {
                var result = await _paasApiClient.UpdateInfo(wfAuth, paasApiURL);

                // Reached only when UpdateInfo did not throw, so a failed refresh leaves the
                // domain's last refresh time unchanged.
                _licenceRefreshCache.UpdateLastRefreshed(domain);

                _logger.Log(new LogModelOut
                {
                    Action = "Refresh licences via PAAS",
                    Area = (int)AreaType.WEBSITE,
                    Message = "PAAS response: " + JsonConvert.SerializeObject(result),
                    Status = (int)Contracts.Enums.LogStatus.Info,
                    LogLevel = (int)LogLevel.Information,
                    Request = JsonConvert.SerializeObject(new
                    {
                        Took = DateTime.Now - stopwatch,
                        Stopped = DateTime.Now
                    })
                });
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged at information level together with the elapsed time, and the
                // method then reports false.
                _logger.Log(new LogModelOut
                {
                    Action = "Refresh licences via PAAS",
                    Area = (int)AreaType.WEBSITE,
                    Message = "Error while refreshing licences: " + ex.Message,
                    Status = (int)Contracts.Enums.LogStatus.Info,
                    LogLevel = (int)LogLevel.Information,
                    Request = JsonConvert.SerializeObject(new
                    {
                        Took = DateTime.Now - stopwatch,
                        Stopped = DateTime.Now
                    })
                });
            }
            return false;
        }

        /// <summary>
        /// Returns the licensing service's answer as it is, or null when the call throws.
        /// </summary>
        public async Task<string?> GetHostStatus(string username)
        {
            try
            {
                var result = await _taldalixLicenses.GetHostStatus(username, "", _appSettings.TaldalixApiUrl);
                return result;
            }
            catch (Exception ex)
            {
                _logger.Log(new LogModelOut
                {
                    Action = "GetHostStatus",
                    Area = (int)LogAreaType.API,
                    Message = "Error while getting host status: " + ex.Message,
                    Status = (int)Contracts.Enums.LogStatus.Info,
                    LogLevel = (int)LogLevel.Information,
                    Request = JsonConvert.SerializeObject(new
                    {
                        when = DateTime.Now
                    })
                });
            }
            return null;
        }

        /// <summary>
        /// Keeps only stored user licences whose licence code is in the lookup that LicenceHelper
        /// builds from availableLicences, mapped to code, name and user id.
        /// </summary>
        public List<UserLicence> GetUserLicences(List<GetLicensesResponse> availableLicences)
        {
            var licenceLookup = LicenceHelper.ExtractLicencesTypes(availableLicences);

            var userLicences = _userLicenceManager.GetUserLicences()
                .Where(x => licenceLookup.Contains(x.AcLicence))
                .Select(x => new UserLicence()
                {
                    Code = x.AcLicence,
                    Name = x.AcCodeName,
                    UserId = x.AcUserId
                })
                .ToList();

            return userLicences;
        }
        /// <summary>
        /// date is the caller's start time and is used only for the Took value in the error log.
        /// </summary>
        public async Task<List<GetLicensesResponse>> GetAvailableLicences(DateTime date, string username, string domain)
        {
            try
            {
                // Uses the serial number of the first system parameter row; with no row the serial
                // is null, Trim throws, and the catch below turns that into an empty list.
                var serial = _tPaSysParamSysManager.Get().Select(p => p.AcSerialNo).FirstOrDefault();
                var usernameHash = await _taldalixLicenses.GetLicenses(serial.Trim(), "PW", "", _appSettings.TaldalixApiUrl);

                var responses = new List<GetLicensesResponse>();
                // The reply is a ';'-separated list of ident:count pairs. Example: "A:3;B:5"
                // yields A with count 3 and B with count 5; a blank reply yields an empty list.
                if (!string.IsNullOrWhiteSpace(usernameHash))
                {
                    var parts = usernameHash.Split(';');
                    foreach (var part in parts)
                    {
                        var ingredients = part.Split(':');
                        // Any segment without exactly one colon, or a count int.Parse rejects,
                        // aborts the whole parse, so the caller gets an empty list rather than the
                        // pairs read so far.
                        if (ingredients.Count() != 2)
                        {
                            throw new Exception("Licensing error");
                        }

                        responses.Add(new GetLicensesResponse { Count = int.Parse(ingredients[1]), LicenseIdent = ingredients[0] });
                    }
                }
                return responses;
            }
            catch (Exception ex)
            {
                _logger.Log(new LogModelOut
                {
                    Action = "GetAvailableLicences",
                    Area = (int)LogAreaType.API,
                    Message = "Error while getting available licences: " + ex.Message,
                    Status = (int)Contracts.Enums.LogStatus.Info,
                    LogLevel = (int)LogLevel.Information,
                    Request = JsonConvert.SerializeObject(new
                    {
                        Took = DateTime.Now - date,
                        Stopped = DateTime.Now
                    })
                });
            }

            return new List<GetLicensesResponse>();
        }
    }
}
