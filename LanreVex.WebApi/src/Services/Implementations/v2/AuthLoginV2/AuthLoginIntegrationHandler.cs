/*
 * Runs the login steps that reach outside services. It points the printing client at a PaaS API
 * URL and starts Pantheon preparation and fiscal database registration as background tasks. It
 * asks the licence service and the database upgrade manager whether login must stop, and it
 * confirms host support sessions with ObvoVo before decrypting the support credentials. The check
 * methods share one convention: null means the check passed, and a non-null AuthLoginResultV2 with
 * success false carries the reason. Background work is started with Task.Run and is not awaited,
 * so its outcome reaches only the log written through the shared AuthLoginV2Service context.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WFClient.Interfaces;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using Newtonsoft.Json;
using System;
using LanreVex.WFApi.Contracts;
using SELTATIX.Contracts;
using SELTATIX.Contracts.Enums;
using SELTATIX.ObvoVo.Contracts;

namespace LanreVex.WebApi.Services.Implementations.v2.AuthLoginV2
{
    /// <summary>
    /// Handles integration concerns with external services (WFApi, ObvoVo, Licence).
    /// </summary>
    public class AuthLoginIntegrationHandler
    {
        /// <summary>
        /// Shared login service, used here for performance, info, warning and error logging and for
        /// its HttpContext, whose request credentials HandleHostSupportLogin rewrites.
        /// </summary>
        private readonly AuthLoginV2Service _context;
        private readonly AppSettings _appSettings;
        private readonly IWFApiPrintingClient _printingManager;
        private readonly IWFApiFiscalizationClient _WFApiFiscalizationClient;
        private readonly ILicenceV2Service _licenceService;
        private readonly IDbUpgradeManager _dbUpgradeManager;
        private readonly IObvoVoService _obvoVoService;

        public AuthLoginIntegrationHandler(
            AuthLoginV2Service context,
            AppSettings appSettings,
            IWFApiPrintingClient printingManager,
            IWFApiFiscalizationClient WFApiFiscalizationClient,
            ILicenceV2Service licenceService,
            IDbUpgradeManager dbUpgradeManager,
            IObvoVoService obvoVoService)
        {
            _context = context;
            _appSettings = appSettings;
            _printingManager = printingManager;
            _WFApiFiscalizationClient = WFApiFiscalizationClient;
            _licenceService = licenceService;
            _dbUpgradeManager = dbUpgradeManager;
            _obvoVoService = obvoVoService;
        }

        public string SetupPaasApi(TRaMasterComSite site)
        {
            // A null or empty site PaasApi falls back to the app-wide WFApiUrl2. The chosen URL is
            // returned so a caller can pass the same value on, for example to GenerateAccessToken,
            // which writes it into a token claim.
            string paasApiURL = string.IsNullOrEmpty(site.PaasApi) ? _appSettings.WFApiUrl2 : site.PaasApi;
            _printingManager.SetApiURL(paasApiURL);
            return paasApiURL;
        }

        public void SetupPA(Guid guid, DateTime date, AuthLoginRequestV2 dto, WFApiData wfApiData)
        {
            _context.LogPerformance("Authenticate", "Pre pantheon prepare", guid.ToString(), date, dto.Username, dto.Domain);

            // Fire-and-forget: the task is discarded. The next log line therefore marks when the
            // preparation was scheduled, not when it finished, and neither its result nor an
            // exception reaches this method.
            _ = System.Threading.Tasks.Task.Run(async () => await _printingManager.PreparePantheon(wfApiData, new PreparePantheonRequest { At = "login" }));

            _context.LogPerformance("Authenticate", "Post pantheon prepare", guid.ToString(), date, dto.Username, dto.Domain);
        }

        public bool SetupFiscalization(AuthLoginRequestV2 dto, AuthUserCandidate candidate, WFApiData wfApiData, AuthSysParams sysParams, TRaMasterComSite site)
        {
            Localization.Code localization = Localization.Parse(candidate.Localization);
            // The second argument is true only when AdFiscalDateNew is set and its date is today
            // or earlier. A null date makes the lifted comparison false, and so does tomorrow's
            // date.
            bool localisationSupportsFiscal = Localization.IsInFiscalPrinterLocalization(localization, sysParams.AdFiscalDateNew?.Date <= DateTime.Now.Date);
            if (localisationSupportsFiscal)
            {
                // The site database is registered with the fiscalization API in the background,
                // with the login domain as its alias. The response is only logged, and a null
                // response is logged as a warning.
                _ = System.Threading.Tasks.Task.Run(async () =>
                {
                    var addDatabaseResponse = await _WFApiFiscalizationClient.AddDatabase(wfApiData, new AddDatabaseRequest
                    {
                        DatabaseName = site.DatabaseName,
                        ServerName = site.ServerName,
                        DatabaseAlias = dto.Domain
                    });
                    _context.LogInfo("SetupFiscalization", "addDatabaseResponse " + (addDatabaseResponse != null ? JsonConvert.SerializeObject(addDatabaseResponse) : "null"), dto, dto.Username, dto.Domain);

                    if (addDatabaseResponse == null)
                    {
                        _context.LogWarn("SetupFiscalization", "WFApi error", dto, dto.Username, dto.Domain);
                    }
                    else
                    {
                        _context.LogInfo("SetupFiscalization", "Login successful", dto, dto.Username, dto.Domain);
                    }
                });
            }
            // This flag is set synchronously from the localization check alone, so the candidate
            // is marked for server fiscalization even if the background registration later fails.
            candidate.IsInServerFiscalization = localisationSupportsFiscal;
            return localisationSupportsFiscal;
        }

        public async System.Threading.Tasks.Task<AuthLoginResultV2> CheckBlockade(string username)
        {
            if (_appSettings.BlockadeCheck)
            {
                string hostStatus = await _licenceService.GetHostStatus(username);
                // Any status other than the exact, case-sensitive string enabled, including null,
                // yields the BLOCKADE state. With BlockadeCheck off, the licence service is not
                // called at all.
                if (hostStatus != "enabled")
                {
                    return new AuthLoginResultV2(false)
                    {
                        State = "BLOCKADE",
                    };
                }
            }
            return null;
        }

        public AuthLoginResultV2 CheckDbUpgrade(string domain, TRaMasterComSite site)
        {
            // A database in single-user mode is taken as an upgrade in progress and reported as
            // DB_UPGRADE. Otherwise null lets the login continue.
            bool inDbUpgradeMode = _dbUpgradeManager.IsDatabaseInSingleUserMode(site.DatabaseName);
            if (inDbUpgradeMode)
            {
                return new AuthLoginResultV2(false)
                {
                    State = "DB_UPGRADE"
                };
            }
            return null;
        }

        public async System.Threading.Tasks.Task<AuthLoginResultV2> HandleHostSupportLogin(AuthLoginRequestV2 dto, DateTime date, Guid guid)
        {
            _context.LogPerformance("HandleHostSupportLogin", "Host support authentication start", guid.ToString(), date, dto.Username, dto.Domain);
            
            // The two required fields are checked in this order before any remote call, so a
            // request missing both reports only the partner user error.
            if (string.IsNullOrWhiteSpace(dto.HostSupport.PartnerUser))
            {
                _context.LogError("HandleHostSupportLogin", "Partner user is missing", dto, dto.Username, dto.Domain);
                return new AuthLoginResultV2(false, "HostSupportAuthFailed", "HostSupportAuthPartnerUserMissing");
            }
            if (string.IsNullOrWhiteSpace(dto.HostSupport.RequestSupportRequestID))
            {
                _context.LogError("HandleHostSupportLogin", "Support request ID is missing", dto, dto.Username, dto.Domain);
                return new AuthLoginResultV2(false, "HostSupportAuthFailed", "HostSupportSupportRequestIdMissing");
            }

            try
            {
                var resp = await _obvoVoService.HostSupportLoggedIn(
                    new HostSupportLoggedInRequest
                    {
                        PartnerSiteUsername = dto.HostSupport.PartnerUser,
                        SupportRequestID = dto.HostSupport.RequestSupportRequestID
                    });
                // A null response and a response with an Error both end as HostSupportAuthFailed;
                // only the latter passes a detail message on.
                if (resp == null)
                {
                    _context.LogError("HandleHostSupportLogin", "Host support login not confirmed", dto, dto.Username, dto.Domain);
                    return new AuthLoginResultV2(false, "HostSupportAuthFailed", null);
                }
                if (!string.IsNullOrEmpty(resp.Error))
                {
                    _context.LogError("HandleHostSupportLogin", resp.Error, dto, dto.Username, dto.Domain);
                    return new AuthLoginResultV2(false, "HostSupportAuthFailed", resp.Error);
                }
                // Decryption happens only after ObvoVo confirms the session. The mutated dto and the
                // request credentials feed every later login step, so they must stay in step. A
                // decryption exception ends in the catch as HostSupportAuthFailed.
                dto.Username = _obvoVoService.DecryptParam(dto.Username);
                dto.Password = _obvoVoService.DecryptParam(dto.Password);
                Helpers.AuthLoginV2Helper.UpdateRequestCredentials(_context.HttpContext, dto.Username, dto.Password);
            }
            catch (System.Exception ex)
            {
                _context.LogError("HandleHostSupportLogin", ex.Message, dto, dto.Username, dto.Domain);
                return new AuthLoginResultV2(false, "HostSupportAuthFailed", ex.Message);
            }
            
            // Null signals success, and by this point dto holds the decrypted username and
            // password.
            return null;
        }
    }
}
