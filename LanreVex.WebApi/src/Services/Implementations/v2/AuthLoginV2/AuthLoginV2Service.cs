/*
 * Authenticates a login request by running a fixed chain of steps, each of which returns either
 * data or a failure result that ends the login early. The order is domain, user candidate, system
 * versions, password expiry, MFA, licences, system parameters and localization. Once all of these
 * pass, the candidate is enriched, tokens are generated, the session is stored, and printing,
 * fiscalization and PA integrations are set up. The work is delegated to four handler objects that
 * share this service instance. Log entries are tagged with a per-request GUID and start time so
 * their elapsed times can be correlated.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Enums;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security.AuthSession;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApi.Services.Implementations;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFClient.Interfaces;
using System.Linq;
using System.Security.Claims;
using Microsoft.Extensions.Options;

namespace LanreVex.WebApi.Services.Implementations.v2.AuthLoginV2
{
    /// <summary>
    /// Holds no per-login state in fields. Each request's data travels through the dto and
    /// candidate objects passed between the steps.
    /// </summary>
    public class AuthLoginV2Service : IAuthLoginV2Service
    {
        private readonly AppSettings _appSettings;
        private readonly ILogger<AuthLoginV2Service> _logger;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly ISiteManager _siteManager;
        private readonly ILicenceV2Service _licenceService;

        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly ISysInfoV2Service _sysInfoService;

        /// <summary>
        /// The handlers are built in the constructor rather than injected, so every service
        /// instance owns its own set. Most constructor parameters exist only to be forwarded to
        /// them.
        /// </summary>
        private readonly AuthLoginCandidateHandler _candidateHandler;
        private readonly AuthLoginIntegrationHandler _integrationHandler;
        private readonly AuthLoginLocalizationHandler _localizationHandler;
        private readonly AuthLoginSecurityHandler _securityHandler;

        /// <summary>
        /// The logging helpers read this when no username or domain is passed, falling back to the
        /// current request's claims.
        /// </summary>
        public HttpContext HttpContext => _httpContextAccessor.HttpContext;
        public ClaimsPrincipal User => HttpContext.User;

        /// <summary>
        /// Entries are compared against the upper-cased AcUserId, so they must be written in upper
        /// case to match.
        /// </summary>
        private readonly List<string> PasswordValidityCheckWhitelist = new List<string>()
        {
            "AD"
        };

        public AuthLoginV2Service(IOptions<AppSettings> appSettings,
            ISysUserManager userManager,
            IVpaSysParamManager vpaSysParamManager,
            ISiteManager siteManager,
            IWFApiPrintingClient printingManager,
            IWFApiFiscalizationClient wFApiFiscalizationClient,
            ISessionCache sessionCache,
            IUserAuthCache userAuthCache,
            IThrPrsnManager thrPrsnManager,
            IAuthSessionService authSessionService,
            ILogger<AuthLoginV2Service> logger,
            IAuthCache authCache,
            ITPaSysParamManager sysParamManager,
            IDbUpgradeManager dbUpgradeManager,
            IObvoVoService obvoVoService,
            IMFAService mfaService,
            IGranuleV2Service granuleService,
            ILicenceV2Service licenceService,
            IDocumentTypeManager documentTypeManager,
            IPPAGetSrvRoleMemberManager pPAGetSrvRoleMemberManager,
            ITalvaNixClient talvaNix,
            ITHeSetSubjContactManager tHeSetSubjContactManager,
            IHttpContextAccessor httpContextAccessor,
            ISysInfoV2Service sysInfoService
            )
        {
            _appSettings = appSettings.Value;
            _vpaSysParamManager = vpaSysParamManager;
            _siteManager = siteManager;
            _logger = logger;
            _licenceService = licenceService;
            _httpContextAccessor = httpContextAccessor;
            _sysInfoService = sysInfoService;

            // Each handler except localization receives this service as well as its dependencies.
            _localizationHandler = new AuthLoginLocalizationHandler(_appSettings);
            _candidateHandler = new AuthLoginCandidateHandler(this, _appSettings, userManager, thrPrsnManager, documentTypeManager, pPAGetSrvRoleMemberManager, talvaNix, tHeSetSubjContactManager);
            _integrationHandler = new AuthLoginIntegrationHandler(this, _appSettings,
                printingManager, wFApiFiscalizationClient, licenceService, dbUpgradeManager, obvoVoService);
            _securityHandler = new AuthLoginSecurityHandler(this, _appSettings, sessionCache, userAuthCache, authCache, userManager, sysParamManager, mfaService, granuleService, licenceService, authSessionService);
        }

        /// <summary>
        /// Public entry point. Any exception thrown anywhere in the chain is logged and turned into
        /// a GeneralError result carrying the exception message, so callers always get a result
        /// object instead of an exception.
        /// </summary>
        public async Task<AuthLoginResultV2> Login(AuthLoginRequestV2 dto)
        {
            try
            {
                var result = await AuthenticateUser(dto);
                return result;
            }
            catch (Exception e)
            {
                LogError("Login", e.Message, dto, dto.Username, dto.Domain);
                return new AuthLoginResultV2(false, "GeneralError", e.Message);
            }
        }

        public bool Logout()
        {
            return _securityHandler.DestroySession();
        }

        private async Task<AuthLoginResultV2> AuthenticateUser(AuthLoginRequestV2 dto)
        {
            // The guid and start time are passed to every LogPerformance call so that all entries
            // for one login share an identifier and measure time from the same start.
            var guid = Guid.NewGuid();
            var date = DateTime.Now;

            // When HostSupport is set, the integration handler may finish the login itself. If it
            // returns null, the normal flow continues, but without the start log below.
            if(dto.HostSupport != null)
            {
                var hostSupportLoginResult = await _integrationHandler.HandleHostSupportLogin(dto, date, guid);

                if(hostSupportLoginResult != null)
                {
                    return hostSupportLoginResult;
                }
            }
            else
            {
                _logger.Log(new LogModelOut()
                {
                    UserName = dto.Username,
                    Domain = dto.Domain,
                    Action = "Login",
                    Area = (int)LogAreaType.API,
                    Message = "Authentication Start",
                    Status = 1,
                    LogLevel = (int)LogLevel.Information,
                    Request = JsonConvert.SerializeObject(new { Performance = DateTime.Now - date, Time = DateTime.Now, Guid = guid })
                });
            }
            
            LogInfo("AuthenticateUser", "Got domain", dto, dto.Username, dto.Domain);
            // Trimmed after the first log entry and before the site lookup, so lookups and the
            // domain stamped on the candidate use the trimmed value. A null Domain throws here,
            // and Login turns that into a GeneralError.
            dto.Domain = dto.Domain.Trim();
            var (site, siteFailed) = AquireSite(dto);
            if (siteFailed != null) { return siteFailed; }

            var (candidate, candidateFailed) = AquireCandidate(dto);
            // A candidate failure is not returned directly. DenyCandidateLogin may swap it for a
            // DB-upgrade or blockade result.
            if (candidateFailed != null) { return await DenyCandidateLogin(candidateFailed, dto, site); }

            LogPerformance("AuthenticateUser", "Got user", guid.ToString(), date);

            // The version check runs before password and MFA checks, so a database that needs an
            // upgrade blocks every login regardless of credentials.
            var versionsMissmatch = AquireSysVersionValidity();
            if (versionsMissmatch != null) { return versionsMissmatch; }

            var passwordFailed = AquirePasswordValidity(candidate, dto);
            if (passwordFailed != null) { return passwordFailed; }

            var mfaFailed = await _securityHandler.CheckMfaValidity(candidate, dto);
            if (mfaFailed != null) { return mfaFailed; }

            await _securityHandler.RefreshLicencesGranules(dto, candidate);

            // The early return fires only when a licence result exists and no licence code was
            // resolved, such as when the user must pick among several. With no licences at all,
            // both values are null and login continues.
            var (availableLicencesResult, userLicenceCode) = await AquireAndSetLicence(candidate, dto.ActivateLicence, date);
            if(availableLicencesResult != null && string.IsNullOrEmpty(userLicenceCode)){
                return availableLicencesResult;
            }

            var (sysParams, sysParamsFailed) = AquireSysParams(dto);
            if (sysParamsFailed != null) { return sysParamsFailed; }
            LogPerformance("AuthenticateUser", "Got params", guid.ToString(), date, dto.Username, dto.Domain);
            LogInfo("AuthenticateUser", "SysParam AcIsoCode " + (sysParams.AcIsocode ?? "null"), dto, dto.Username, dto.Domain);
            // An ISO code that the API does not support is reported as InvalidCredentials, just
            // like a bad password.
            if (!_localizationHandler.CheckIsDatabaseInApiLocalization(sysParams.AcIsocode)) { return new AuthLoginResultV2(false, "InvalidCredentials"); }
            // Localization runs before SetCandidateData, so the candidate already carries its
            // database and default localization when language and other data are added.
            SetLocalization(sysParams, candidate);

            await SetCandidateData(candidate, availableLicencesResult?.Payload);

            LogInfo("AuthenticateUser", "Pre Print setup", dto, dto.Username, dto.Domain);
            // The printing URL produced here feeds token generation below, so this call must
            // precede GenerateSecurityTokens.
            var paasPrintingApiUrl = _integrationHandler.SetupPaasApi(site);
            LogInfo("AuthenticateUser", "Post Print setup", dto, dto.Username, dto.Domain);

            // The audit log token is returned but is not used further in this method.
            var (token, auditLogToken) = _securityHandler.GenerateSecurityTokens(dto, candidate, sysParams, paasPrintingApiUrl);
            _securityHandler.SetSession(dto, candidate, site);
            var wfApiData = AuthLoginV2Helper.GetWfApiData(dto, candidate);
            _integrationHandler.SetupFiscalization(dto, candidate, wfApiData, sysParams, site);
            _integrationHandler.SetupPA(guid, date, dto, wfApiData);

            LogPerformance("AuthenticateUser", "Authenticate End", guid.ToString(), date, dto.Username, dto.Domain);

            // A successful login returns only the token. Other state is kept in the session and
            // the integration setups above.
            return new AuthLoginResultV2() { Token = token };
        }

        /// <summary>
        /// A missing domain and a lookup exception produce the same InvalidCredentials message, so
        /// the client cannot tell the two apart. Only the warning log differs.
        /// </summary>
        private (TRaMasterComSite, AuthLoginResultV2) AquireSite(AuthLoginRequestV2 dto)
        {
            try
            {
                var site = _siteManager.FindByDomainName(dto.Domain);
                if (site == null)
                {
                    LogWarn("AquireSite", "Domain does not exist", dto, dto.Username, dto.Domain);
                    return (null, new AuthLoginResultV2(false, "InvalidCredentials", "Domain '" + dto.Domain + "' does not exist."));
                }
                return (site, null);
            }
            catch (Exception e)
            {
                LogWarn("AquireSite", e.Message, dto, dto.Username, dto.Domain);
                return (null, new AuthLoginResultV2(false, "InvalidCredentials", "Domain '" + dto.Domain + "' does not exist."));
            }
        }

        /// <summary>
        /// PasswordError maps to InvalidCredentials and LdapError to GeneralError, both carrying
        /// the handler's error text. Any other status falls through to the existence and IsActive
        /// checks, which yield AuthenticationFailed.
        /// </summary>
        private (AuthUserCandidate, AuthLoginResultV2) AquireCandidate(AuthLoginRequestV2 dto)
        {
            var candidateCheck = _candidateHandler.GetAuthCandidate(dto);
            if (candidateCheck != null)
            {
                if (candidateCheck.Status == AuthUserCandidateStatus.PasswordError)
                {
                    return (null, new AuthLoginResultV2(false, "InvalidCredentials", candidateCheck.Error));
                }
                else if (candidateCheck.Status == AuthUserCandidateStatus.LdapError)
                {
                    return (null, new AuthLoginResultV2(false, "GeneralError", candidateCheck.Error));
                }
            }

            if (candidateCheck == null || !candidateCheck.IsActive)
            {
                LogWarn("AquireCandidate", candidateCheck == null ? "User does not exist" : "User is not active", dto, dto.Username);
                return (null, new AuthLoginResultV2(false, "AuthenticationFailed"));
            }


            // The candidate's Domain is overwritten with the trimmed request domain, which the
            // licence lookup later uses.
            candidateCheck.Domain = dto.Domain;
            return (candidateCheck, null);
        }

        /// <summary>
        /// A null result and any exception both become the same GeneralError result. This includes
        /// the exception SingleOrDefault throws when more than one parameter row exists.
        /// </summary>
        private (AuthSysParams, AuthLoginResultV2) AquireSysParams(AuthLoginRequestV2 dto)
        {
            try
            {
                var sysParams = GetSysParams();
                if (sysParams == null)
                {
                    LogError("AquireSysParams", "Coud not get sys params.", dto);
                    return (null, new AuthLoginResultV2(false, "GeneralError", "Coud not get sys params."));
                }

                return (sysParams, null);
            }
            catch (Exception e)
            {
                LogError("AquireSysParams", e.Message, dto);
                return (null, new AuthLoginResultV2(false, "GeneralError", "Coud not get sys params."));
            }
        }

        /// <summary>
        /// Worked cases: with no available licences, it returns (null, null). With two user
        /// licences and no ActivateLicence, it returns LICENCE_SELECTION listing both and a null
        /// code, so the client must resubmit with one code chosen. With exactly one user licence
        /// and no ActivateLicence, that licence's Code is activated automatically. If the user
        /// licence list is empty and nothing is requested, the primary licence is used.
        /// </summary>
        public async Task<(AuthLoginResultV2<List<UserLicence>>, string)> AquireAndSetLicence(AuthUserCandidate candidate, string? activateLicence, DateTime date)
        {
            var licences = await _licenceService.GetAvailableLicences(date, candidate.AcUserId, candidate.Domain);
            if (licences.Any())
            {
                var userLicences = _licenceService.GetUserLicences(licences);
                var activateLic = !string.IsNullOrEmpty(activateLicence);
                if (userLicences.Any() && !activateLic)
                {
                    if (userLicences.Count > 1) { return (new AuthLoginResultV2<List<UserLicence>>() { State = "LICENCE_SELECTION", Payload = userLicences, }, null); }
                    activateLic = true;
                    activateLicence = userLicences[0].Code;
                }
                var licence = activateLic ? LicenceHelper.GetLicenceForLicenceId(licences, activateLicence) : LicenceHelper.GetPrimaryLicense(licences);
                // If the requested licence is not found, licence is null and the resulting
                // LicenceId may be empty, which makes the caller return the selection result.
                candidate.LicenceId = LicenceHelper.GetLicenceId(licence?.LicenseIdent);

                // This selection result is still returned on success, and the caller passes its
                // Payload on to SetCandidateData as the user's licence list.
                return (new AuthLoginResultV2<List<UserLicence>>() { State = "LICENCE_SELECTION", Payload = userLicences }, candidate.LicenceId);
            }

            return (null, null);
        }

        private AuthLoginResultV2 AquirePasswordValidity(AuthUserCandidate candidate, AuthLoginRequestV2 dto)
        {
            // No need to check password validity on .AD domain user, as it is set on AD and we should not allow user to change the password from AD here
            if (isInPasswordValidityCheckWhitelist(candidate))
            {
                return null;
            }

            // A non-null result means the password is expired or about to expire. Only the
            // about-to-expire warning can be skipped, and only when the client sets
            // IgnorePasswordExpiresSoon.
            var passwordExpired = _securityHandler.ValidatePasswordExpiration(candidate, dto.Password);
            if (passwordExpired != null)
            {
                if (passwordExpired.IsWarning && dto.IgnorePasswordExpiresSoon)
                {
                    return null;
                }
                // Login stops with PASSWORD_VALIDATION and the validation details as payload, even
                // when only a warning was raised and not ignored.
                return new AuthLoginResultV2<AuthPasswordValidationResult>(false) { State = "PASSWORD_VALIDATION", Payload = passwordExpired };
            }
            return null;
        }

        private AuthLoginResultV2 AquireSysVersionValidity()
        {
            var versions = _sysInfoService.GetSysVersions();
            var dbVersion = versions.DbBuildVersionView.parseVersion();
            var webVersion = versions.WebBuildVersionView.parseVersion();

            // Major and Build are compared independently, not lexicographically. For example, db
            // 6.x build 100 against web 5.x build 200 still reports a mismatch because the build
            // alone is lower. Minor is not compared.
            if (dbVersion.Major < webVersion.Major || dbVersion.Build < webVersion.Build)
            {
                // The payload carries both the raw version strings and the parsed versions so the
                // client can show what differs.
                var stateResult = new AuthLoginResultV2<object>(false) { State = "SYS_VESIONS_MISSMATCH", Error = "DbUpgradeRequired", Payload = new { DbVersionString = versions.DbBuildVersionView, DbVersion = dbVersion, WebVersionString = versions.WebBuildVersionView, WebVersion = webVersion } };
                return stateResult;
            }
            return null;
        }

        /// <summary>
        /// Reached only after AquireSite succeeded, so site is non-null here.
        /// </summary>
        private async Task<AuthLoginResultV2> DenyCandidateLogin(AuthLoginResultV2 res, AuthLoginRequestV2 dto, TRaMasterComSite site)
        {
            var error = res.Error;
            // Failures whose Error is InvalidCredentials skip the extra checks and are returned
            // unchanged.
            if (error == "InvalidCredentials")
            {
                return res;
            }

            // The DB-upgrade result takes precedence over a blockade, and both take precedence
            // over the original failure.
            var dbUpgradeRequired = _integrationHandler.CheckDbUpgrade(dto.Domain, site);
            if (dbUpgradeRequired != null) { return dbUpgradeRequired; }

            var blockade = await _integrationHandler.CheckBlockade(dto.Username);
            if (blockade != null)
            {
                LogError("DenyCandidateLogin", "Blockade", dto);
                return blockade;
            }

            return res;
        }


        /// <summary>
        /// Returns null when there are no parameter rows. AcIsocode is null when the company or its
        /// country navigation is missing.
        /// </summary>
        private AuthSysParams GetSysParams()
        {
            return _vpaSysParamManager.Get().Select(p => new AuthSysParams()
            {
                AcIsocode = p.AcOurCompanyNavigation != null &&
                    p.AcOurCompanyNavigation.AcCountryNavigation != null ?
                    p.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode : null,
                AcPrimCurrency = p.AcPrimCurrency,
                AdFiscalDateNew = p.AdFiscalDateNew
            }).SingleOrDefault();
        }

        private void SetLocalization(AuthSysParams sysParams, AuthUserCandidate candidate)
        {
            _localizationHandler.SetDatabaseLocalization(sysParams, candidate);
            _localizationHandler.SetDefaultLocalization(candidate);
        }

        /// <summary>
        /// Admin, demo and licence flags are set synchronously first, followed by the awaited
        /// lookups in sequence. A null licences list is passed through to SetLicences unchanged.
        /// </summary>
        private async Task SetCandidateData(AuthUserCandidate candidate, List<UserLicence>? licences)
        {
            _candidateHandler.SetIsAdminRole(candidate);
            _candidateHandler.SetIsDemo(candidate);
            _candidateHandler.SetLicences(candidate, licences);
            await _candidateHandler.SetManufacturingType(candidate);
            await _candidateHandler.SetUserLanguage(candidate);
            await _candidateHandler.SetIsFirstUser(candidate);
            await _candidateHandler.SetEmployee(candidate);
        }

        private bool isInPasswordValidityCheckWhitelist(AuthUserCandidate candidate)
        {
            // Returns false for a null candidate or an empty AcUserId. The comparison is
            // case-insensitive only because the id is upper-cased against upper-case list entries.
            return candidate != null && !String.IsNullOrEmpty(candidate.AcUserId) && this.PasswordValidityCheckWhitelist.Contains(candidate.AcUserId.ToUpper());
        }

        private static string SerializePayload(object payload)
        {
            // For credential payloads, every property named Password in any letter case is removed
            // before serializing. All other payload types are serialized as they are.
            if (payload is AuthLoginCredentialsV2)
            {
                var json = JObject.FromObject(payload);
                json.Properties().Where(p => string.Equals(p.Name, "Password", StringComparison.OrdinalIgnoreCase)).ToList().ForEach(p => p.Remove());
                return json.ToString(Formatting.None);
            }
            return JsonConvert.SerializeObject(payload);
        }

        #region Error

        /// <summary>
        /// Error entries use Status 0, warnings use 2, and info and performance use 1. Each action
        /// name is prefixed with the service name.
        /// </summary>
        public void LogError(string action, string message, object payload = null, string username = null, string domain = null)
        {
            _logger.Log(new LogModelOut()
            {
                UserName = String.IsNullOrEmpty(username) ? UserClaimsHelper.Username(User) : username,
                Domain = String.IsNullOrEmpty(domain) ? UserClaimsHelper.Domain(User) : domain,
                Action = "AuthLoginV2Service." + action,
                Area = (int)LogAreaType.API,
                Message = message,
                Status = 0,
                LogLevel = (int)LogLevel.Error,
                Request = payload != null ? SerializePayload(payload) : null
            });
        }

        #endregion

        #region Warn

        public void LogWarn(string action, string message, object payload = null, string username = null, string domain = null)
        {
            _logger.Log(new LogModelOut()
            {
                UserName = String.IsNullOrEmpty(username) ? UserClaimsHelper.Username(User) : username,
                Domain = String.IsNullOrEmpty(domain) ? UserClaimsHelper.Domain(User) : domain,
                Action = "AuthLoginV2Service." + action,
                Area = (int)LogAreaType.API,
                Message = message,
                Status = 2,
                LogLevel = (int)LogLevel.Warning,
                Request = payload != null ? SerializePayload(payload) : null
            });
        }

        #endregion

        #region Performance
        /// <summary>
        /// Request holds the time elapsed since the login's start time, the current time and the
        /// correlation guid, rather than any payload.
        /// </summary>
        public void LogPerformance(string action, string message, string guid, DateTime date, string username = null, string domain = null)
        {
            _logger.Log(new LogModelOut()
            {
                UserName = String.IsNullOrEmpty(username) ? UserClaimsHelper.Username(User) : username,
                Domain = String.IsNullOrEmpty(domain) ? UserClaimsHelper.Domain(User) : domain,
                Action = "AuthLoginV2Service." + action,
                Area = (int)LogAreaType.API,
                Message = message,
                Status = 1,
                LogLevel = (int)LogLevel.Information,
                Request = JsonConvert.SerializeObject(new { Performance = DateTime.Now - date, Time = DateTime.Now, Guid = guid })
            });
        }

        #endregion

        #region Info

        /// <summary>
        /// Unlike LogError and LogWarn, a null payload is still serialized, which Newtonsoft writes
        /// as the text "null".
        /// </summary>
        public void LogInfo(string action, string message, object payload = null, string username = null, string domain = null)
        {
            _logger.Log(new LogModelOut()
            {
                UserName = String.IsNullOrEmpty(username) ? UserClaimsHelper.Username(User) : username,
                Domain = String.IsNullOrEmpty(domain) ? UserClaimsHelper.Domain(User) : domain,
                Action = "AuthLoginV2Service." + action,
                Area = (int)LogAreaType.API,
                Message = message,
                Status = 1,
                LogLevel = (int)LogLevel.Information,
                Request = SerializePayload(payload)
            });
        }

        #endregion
    }
}
