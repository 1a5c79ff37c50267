/*
 * Signs users in by issuing a signed JWT and serves user, permission and MFA data to callers who
 * hold that token. Login checks the user and the site for the requested domain, builds the token's
 * claims from user, system and site data, and may register the database with the fiscalization
 * API. It then starts a background prepare call and refreshes three caches keyed by domain and
 * user. Most other endpoints rebuild the caller's connection data from token claims plus the
 * session-cache entry that Login stores, and StopPantheon removes all three entries again. A
 * host-support login first decrypts the supplied credentials and rewrites the request body, then
 * continues through the normal login path.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using SELTATIX.Contracts;
using SELTATIX.Contracts.Enums;
using SELTATIX.ObvoVo.Contracts;
using LanreVex.WebApi.Contracts.MFA;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using LanreVex.WFClient.PantheonApi;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WFClient.Interfaces;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Class-level Authorize means every action needs a valid token unless it is marked
    /// AllowAnonymous, so Login and the pre-login MFA calls carry that attribute; the route
    /// resolves to api/Authentication.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class AuthenticationController : ControllerBase
    {
        /// <summary>
        /// Settings are read once through IOptions.Value in the constructor; Secret,
        /// TokenValidityHours, Issuer, WFApiUrl2, DefaultLanguage and the TalvaNix URL all come
        /// from here.
        /// </summary>
        private readonly AppSettings _appSettings;
        private readonly ISysUserManager _userManager;
        private readonly IAuthorizationManager _authorizationManager;
        private readonly IWFApiFiscalizationClient _WFApiFiscalizationClient;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly ISiteManager _siteManager;
        /// <summary>
        /// Printing client whose API URL Login sets from the site before it uses the client for the
        /// background prepare call.
        /// </summary>
        private readonly IWFApiPrintingClient _printingManager;
        private readonly IWFApiCompanyClient _wFApiCompanyClient;
        private readonly ITalvaNixClient _talvaNix;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;
        /// <summary>
        /// Per domain and user session entry holding the password, server, database and paWeb flag;
        /// UserClaimsHelper.WFApiData reads it to rebuild connection data for authenticated calls.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        private readonly ITHeSetSubjContactManager _tHeSetSubjContactManager;
        private readonly IPPAGetSrvRoleMemberManager _pPAGetSrvRoleMemberManager;
        /// <summary>
        /// Authorization lists keyed as domain + "#" + userId; Login and StopPantheon drop the
        /// entry, and UserPermissions refills it on a miss.
        /// </summary>
        private readonly IAuthCache _authCache;
        private readonly ITPaSysParamSysManager _tpaSysParamSysManager;
        private readonly ISubjectContactAddressManager _subjectContactAddressManager;
        private readonly IMFAService _mfaService;
        /// <summary>
        /// Gives the host-support path access to the current request so its body can be rewritten
        /// with decrypted credentials.
        /// </summary>
        private readonly IHttpContextAccessor _httpContext;
        private readonly IObvoVoService _obvoVoService;
        /// <summary>
        /// Per-user identity entry (user id, QId, worker code) under a key made by CacheKey(domain,
        /// userId); Login replaces it and StopPantheon removes it.
        /// </summary>
        private readonly IUserAuthCache _userAuthCache;
        private readonly IThrPrsnManager _thrPrsnManager;

        /// <summary>
        /// Dependencies come from the container; only the settings are unwrapped here, and every
        /// other argument is stored as given.
        /// </summary>
        public AuthenticationController(
            IOptions<AppSettings> appSettings,
            ISysUserManager userManager,
            IAuthorizationManager authorizationManager,
            IWFApiFiscalizationClient WFApiFiscalizationClient,
            IVpaSysParamManager vpaSysParamManager,
            ISiteManager siteManager,
            IWFApiPrintingClient printingManager,
            ITalvaNixClient talvaNix,
            IMapper mapper,
            ILogger<AuthenticationController> logger,
            ISessionCache sessionCache,
            ITHeSetSubjContactManager tHeSetSubjContactManager,
            IWFApiCompanyClient wFApiCompanyClient,
            IPPAGetSrvRoleMemberManager pPAGetSrvRoleMemberManager,
            IAuthCache authCache,
            ITPaSysParamSysManager tPaSysParamSysManager,
            ISubjectContactAddressManager subjectContactAddressManager,
            IMFAService mfaService,
            IHttpContextAccessor httpContext,
            IObvoVoService obvoVoService,
            IUserAuthCache userAuthCache,
            IThrPrsnManager thrPrsnManager)
        {
            _appSettings = appSettings.Value;
            _userManager = userManager;
            _authorizationManager = authorizationManager;
            _WFApiFiscalizationClient = WFApiFiscalizationClient;
            _vpaSysParamManager = vpaSysParamManager;
            _siteManager = siteManager;
            _printingManager = printingManager;
            _talvaNix = talvaNix;
            _mapper = mapper;
            _logger = logger;
            _sessionCache = sessionCache;
            _tHeSetSubjContactManager = tHeSetSubjContactManager;
            _wFApiCompanyClient = wFApiCompanyClient;
            _pPAGetSrvRoleMemberManager = pPAGetSrvRoleMemberManager;
            _authCache = authCache;
            _tpaSysParamSysManager = tPaSysParamSysManager;
            _subjectContactAddressManager = subjectContactAddressManager;
            _mfaService = mfaService;
            _httpContext = httpContext;
            _obvoVoService = obvoVoService;
            _userAuthCache = userAuthCache;
            _thrPrsnManager = thrPrsnManager;
        }


        [HttpPost]
        [Route("Login")]
        [AllowAnonymous]

        public async Task<ActionResult<AuthenticationResult>> Login(AuthenticationRequest data)
        {
            // The guid and the start time tie the trace logs of one login together: each trace
            // entry records Difference = now - date, so an entry written 300 ms after the start
            // shows 00:00:00.3.
            var guid = Guid.NewGuid();
            var date = DateTime.Now;
            // A non-null HostSupport sends the request through the host-support check first; a
            // null result from that check means it succeeded and the username and password now
            // hold decrypted values, so the normal login below continues with them.
            if (data.HostSupport != null)
            {
                var r = await HandleHostSupportLogin(data, date, guid);
                if (r != null)
                {
                    return r;
                }
            }
            else
            {
                _logger.Log(new LogModelOut() { UserName = data.Username, Domain = data.Domain, Action = "Login", Area = LogModel.LogArea.WebApi, Message = "Authentication Start", Status = LogModel.LogStatus.InProgress, LogLevel = LogModel.LogLevel.Trace, Request = JsonConvert.SerializeObject(new { Difference = DateTime.Now - date, Time = DateTime.Now, Guid = guid }) });
            }

            // The projection loads only the columns used below. The lookup matches AcUserId
            // against the username alone, without the domain, and SingleOrDefault throws if two
            // rows match.
            var user = _userManager.Get().Select(us => new
            {
                AcUserId = us.AcUserId,
                AnUserId = us.AnUserId,
                AcWorker = us.AcWorker,
                AcActive = us.AcActive,
                AcLicDataBase = us.THeSetSubjContactNavigation.AcLicDataBase,
                AcWeb = us.AnUser.AcWeb,
                AnQId = us.AnQId
            }).SingleOrDefault(u => u.AcUserId == data.Username);
            _logger.Log(new LogModelOut() { UserName = data.Username, Domain = data.Domain, Action = "Login", Area = LogModel.LogArea.WebApi, Message = "Got user", Status = LogModel.LogStatus.InProgress, LogLevel = LogModel.LogLevel.Trace, Request = JsonConvert.SerializeObject(new { Difference = DateTime.Now - date, Time = DateTime.Now, Guid = guid }) });
            // The domain is trimmed before the site lookup and before it goes into claims and
            // cache keys, so " shop " and "shop" reach the same site and cache entries.
            data.Domain = data.Domain.Trim();
            // && binds tighter than ||, so this rejects a missing user or a user whose AcActive is
            // none of "T", "Y" or "D"; for example AcActive "N" fails.
            if (user == null || user.AcActive != "T" && user.AcActive != "Y" && user.AcActive != "D")
            {
                string errorMessage = user == null ? "User does not exist" : "User is not active";
                _logger.LogError(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Error, Message = errorMessage, Request = SafeRequestLog(data), Status = LogModel.LogStatus.Finish, UserName = data.Username });
                // Missing and inactive users get the same response text; only the log tells the
                // two cases apart.
                return new AuthenticationResult() { Success = false, ErrorMessage = "Authentication failed" };
            }
            // AcIsocode is null unless both the company and its country navigation exist; the one
            // system-parameter row also gives the primary currency and the fiscal start date.
            var param = _vpaSysParamManager.Get().Select(p => new
            {
                AcIsocode = p.AcOurCompanyNavigation != null && p.AcOurCompanyNavigation.AcCountryNavigation != null
               ? p.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode
               : p.AcOurCompanyNavigation == null
               ? null
               : (string?)null,
                AcPrimCurrency = p.AcPrimCurrency,
                AdFiscalDateNew = p.AdFiscalDateNew
            }).SingleOrDefault();
            _logger.Log(new LogModelOut() { UserName = data.Username, Domain = data.Domain, Action = "Login", Area = LogModel.LogArea.WebApi, Message = "Got params", Status = LogModel.LogStatus.InProgress, LogLevel = LogModel.LogLevel.Trace, Request = JsonConvert.SerializeObject(new { Difference = DateTime.Now - date, Time = DateTime.Now, Guid = guid }) });
            _logger.Log(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Debug, Message = "SysParam AcIsoCode " + (param.AcIsocode ?? "null"), Request = SafeRequestLog(data), Status = LogModel.LogStatus.InProgress, UserName = data.Username });
            // The signing key is the ASCII bytes of the configured secret, used with HMAC-SHA256
            // in the token descriptor below.
            var key = Encoding.ASCII.GetBytes(_appSettings.Secret);
            // The trimmed domain must match a configured site; the site supplies the PaaS URL, the
            // database and server names, and the Web API URL that is returned.
            var site = _siteManager.FindByDomainName(data.Domain);
            if (site == null)
            {
                _logger.Log(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Error, Message = "Domain does not exist", Request = SafeRequestLog(data), Status = LogModel.LogStatus.Finish, UserName = data.Username });
                return new AuthenticationResult() { Success = false, ErrorMessage = "Authentication failed" };
            }
            _logger.Log(new LogModelOut() { UserName = data.Username, Domain = data.Domain, Action = "Login", Area = LogModel.LogArea.WebApi, Message = "Got domain", Status = LogModel.LogStatus.InProgress, LogLevel = LogModel.LogLevel.Trace, Request = JsonConvert.SerializeObject(new { Difference = DateTime.Now - date, Time = DateTime.Now, Guid = guid }) });
            // An empty or null PaasApi on the site falls back to the global WFApiUrl2; the chosen
            // URL goes both into the token claim and into the printing client.
            string? paasUrl = !string.IsNullOrEmpty(site.PaasApi) ? site.PaasApi : _appSettings.WFApiUrl2;
            // When no ISO code exists, the default Localization.Code is used; the code is turned
            // into text for the Localization claim and then parsed back for the fiscal check.
            var parsedIso = (param.AcIsocode == null ? default(Localization.Code) : Localization.Parse(param.AcIsocode)).ToString();
            var lang = Localization.Parse(parsedIso);

            // The date test uses lifted nullable comparison, so a null AdFiscalDateNew passes
            // false; a fiscal date of today or earlier passes true.
            bool isInServerFiscalization = Localization.IsInFiscalPrinterLocalization(lang, param.AdFiscalDateNew?.Date <= DateTime.Now.Date);
            // Claims carry everything later calls read through UserClaimsHelper: domain, username,
            // ids, worker, web flag, currency, demo flag, localization and the PaaS URL. The
            // issuer is also used as the audience, and with TokenValidityHours = 8 the token
            // expires eight hours after UTC now.
            SecurityTokenDescriptor tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(new[]
                    {
                    new Claim("PantheonWebApiClaim/Domain", data.Domain),
                    new Claim("PantheonWebApiClaim/DatabaseUsername", data.Username),
                    new Claim("PantheonWebApiClaim/UserId", user.AnUserId.ToString()),
                    new Claim("PantheonWebApiClaim/AcSubject", string.IsNullOrEmpty(user.AcWorker) ? string.Empty : user.AcWorker),
                    new Claim("PantheonWebApiClaim/PaWeb", user.AcWeb == null ? "N" : user.AcWeb),
                    new Claim("PantheonWebApiClaim/DatabaseUserId", user.AcUserId),
                    new Claim("PantheonWebApiClaim/PrimCurrency",param.AcPrimCurrency),
                    new Claim("PantheonWebApiClaim/IsDemo",data.IsDemo.ToString() ),
                    new Claim("PantheonWebApiClaim/IsInServerFiscalization", (!isInServerFiscalization).ToString()),
                    new Claim("PantheonWebApiClaim/Localization", parsedIso),
                    new Claim(WFApiBaseClientPaas.PaasApiURLClaimName, paasUrl),
                    }),
                Expires = DateTime.UtcNow.AddHours(_appSettings.TokenValidityHours),
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), "http://www.w3.org/2001/04/xmldsig-more#hmac-sha256"),
                Issuer = _appSettings.Issuer,
                Audience = _appSettings.Issuer

            };
            _logger.Log(new LogModelOut() { UserName = data.Username, Domain = data.Domain, Action = "Login", Area = LogModel.LogArea.WebApi, Message = "Pre Print setup", Status = LogModel.LogStatus.InProgress, LogLevel = LogModel.LogLevel.Trace, Request = JsonConvert.SerializeObject(new { Difference = DateTime.Now - date, Time = DateTime.Now, Guid = guid }) });
            // The URL is set on the printing client here because the background prepare call below
            // goes through that client.
            _printingManager.SetApiURL(paasUrl);
            _logger.Log(new LogModelOut() { UserName = data.Username, Domain = data.Domain, Action = "Login", Area = LogModel.LogArea.WebApi, Message = "Post Print setup", Status = LogModel.LogStatus.InProgress, LogLevel = LogModel.LogLevel.Trace, Request = JsonConvert.SerializeObject(new { Difference = DateTime.Now - date, Time = DateTime.Now, Guid = guid }) });
            var tokenHandler = new JwtSecurityTokenHandler();
            var token = tokenHandler.CreateToken(tokenDescriptor);
            _logger.Log(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Debug, Message = "Token created", Request = SafeRequestLog(data), Status = LogModel.LogStatus.InProgress, UserName = data.Username });
            WFApiData wfApiData;

            // The connection data carries both the password encrypted by SqlPasswordHelper, chosen
            // by the user's web flag, and the plain password, and the prepare call below receives
            // both.
            wfApiData = new WFApiData { Domain = data.Domain, Username = data.Username, Password = SqlPasswordHelper.FullPasswordEncrypt(data.Password, user.AcWeb.FlagToBoolean()), PlainPassword = data.Password, isSeltatixWeb = user.AcWeb.FlagToBoolean() }; ;
            // Only logins where the localization check passed register the database with the
            // fiscalization API; a null response is just logged as an error and the login still
            // succeeds.
            if (isInServerFiscalization)
            {
                var addDatabaseResponse = await _WFApiFiscalizationClient.AddDatabase(wfApiData, new LanreVex.WFApi.Contracts.AddDatabaseRequest() { DatabaseName = site.DatabaseName, ServerName = site.ServerName, DatabaseAlias = data.Domain });
                _logger.Log(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Debug, Message = "addDatabaseResponse " + (addDatabaseResponse is not null ? JsonConvert.SerializeObject(addDatabaseResponse) : "null"), Request = SafeRequestLog(data), Status = LogModel.LogStatus.InProgress, UserName = data.Username });
                if (addDatabaseResponse is null)
                {
                    _logger.Log(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Error, Message = "WFApi error", Request = SafeRequestLog(data), Status = LogModel.LogStatus.Finish, UserName = data.Username });
                }
                else
                {
                    _logger.Log(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Debug, Message = "Login successful", Request = SafeRequestLog(data), Status = LogModel.LogStatus.Success, UserName = data.Username });
                }
            }
            _logger.Log(new LogModelOut() { UserName = data.Username, Domain = data.Domain, Action = "Login", Area = LogModel.LogArea.WebApi, Message = "Pre pantheon prepare", Status = LogModel.LogStatus.InProgress, LogLevel = LogModel.LogLevel.Trace, Request = JsonConvert.SerializeObject(new { Difference = DateTime.Now - date, Time = DateTime.Now, Guid = guid }) });
            // The prepare call runs on a thread-pool task that is not awaited, so the login
            // response does not wait for it.
            Task.Run(async () =>
            {
                await _printingManager.PreparePantheon(wfApiData, new LanreVex.WFApi.Contracts.PreparePantheonRequest() { At = "login" });
            }).ConfigureAwait(false);
            _logger.Log(new LogModelOut() { UserName = data.Username, Domain = data.Domain, Action = "Login", Area = LogModel.LogArea.WebApi, Message = "Post pantheon prepare", Status = LogModel.LogStatus.InProgress, LogLevel = LogModel.LogLevel.Trace, Request = JsonConvert.SerializeObject(new { Difference = DateTime.Now - date, Time = DateTime.Now, Guid = guid }) });

            // The paWeb flag of an existing session entry is kept across logins; with no entry it
            // starts as false.
            var cache = _sessionCache.Get(data.Domain, data.Username);

            bool isPaWeb = false;

            if (cache != null)
            {
                if (cache.paWeb)
                {
                    isPaWeb = true;
                }
            }

            // The entry is removed before GetOrAdd so the new password, server and database
            // replace the old values rather than the old entry being returned.
            _sessionCache.Remove(data.Domain, data.Username);
            _sessionCache.GetOrAdd(data.Domain, data.Username, data.Password, site.ServerName, site.DatabaseName, isPaWeb);
            _logger.Log(new LogModelOut() { UserName = data.Username, Domain = data.Domain, Action = "Login", Area = LogModel.LogArea.WebApi, Message = "Authenticate End", Status = LogModel.LogStatus.InProgress, LogLevel = LogModel.LogLevel.Trace, Request = JsonConvert.SerializeObject(new { Difference = DateTime.Now - date, Time = DateTime.Now, Guid = guid }) });


            // The employee linked to this user supplies the worker code for the user-auth cache;
            // no match gives null, and SingleOrDefault throws if more than one employee has the
            // same user id.
            var currentUserEmployee = _thrPrsnManager.Get()
                                                .Where(e => e.AnUserId == user.AnUserId)
                                                .Select(w => new Contracts.v2.CurrentUserEmployee()
                                                {
                                                    WorkerCode = w.AcWorker,
                                                    FirstName = w.AcName,
                                                    LastName = w.AcSurname
                                                }).SingleOrDefault();

            // Dropping the cached authorizations makes the next UserPermissions call reload them;
            // the key takes the form "shop#12".
            _authCache.Remove(data.Domain + "#" + user.AnUserId);

            // Remove followed by Add replaces any entry from an earlier login with the current
            // user id, QId and worker code.
            _userAuthCache.Remove(_userAuthCache.CacheKey(data.Domain, user.AnUserId));
            _userAuthCache.Add(_userAuthCache.CacheKey(data.Domain, user.AnUserId), new()
            {
                UserId = user.AnUserId,
                UserQid = user.AnQId,
                WorkerCode = currentUserEmployee?.WorkerCode
            });

            // The response carries the serialized JWT, the license from the user's subject contact
            // and the site's Web API URL.
            return new AuthenticationResult() { Success = true, Token = tokenHandler.WriteToken(token), License = user.AcLicDataBase, ApiUrl = site.WebApiUrl };
        }

        [HttpPost]
        [Route("PreparePantheon")]
        public async Task PreparePantheon(Contracts.PreparePantheonModel data)
        {
            // Connection data comes from the token claims plus the session cache, and AutoMapper
            // turns the request model into the client's contract; the client call's task is not
            // awaited, so the endpoint returns at once.
            _printingManager.PreparePantheon(UserClaimsHelper.WFApiData(User, _sessionCache), _mapper.Map<LanreVex.WFApi.Contracts.PreparePantheonRequest>(data));
        }

        [HttpGet]
        [Route("StopPantheon")]
        public async Task StopPantheon()
        {
            // The stop call must come first because it needs the session entry, which is removed
            // on the next line; the three removals then undo the cache entries that Login created.
            await _wFApiCompanyClient.StopPantheon(UserClaimsHelper.WFApiData(User, _sessionCache));
            _sessionCache.Remove(UserClaimsHelper.Domain(User), UserClaimsHelper.Username(User));
            _authCache.Remove(UserClaimsHelper.Domain(User) + "#" + UserClaimsHelper.Id(User));
            _userAuthCache.Remove(_userAuthCache.CacheKey(UserClaimsHelper.Domain(User), UserClaimsHelper.Id(User)));
        }

        [HttpGet]
        [Route("GetUser")]
        public async Task<ActionResult<Contracts.PaUser>> GetUser()
        {
            // ProjectTo maps the user query into the contract model, and the caller's username
            // claim picks the row.
            var model = _mapper.ProjectTo<Contracts.PaUser>(_userManager.Get()).SingleOrDefault(u => u.Username == UserClaimsHelper.Username(User));
            if (model == null)
            {
                return null;
            }
            bool isFirstUser = false;
            try
            {
                // The caller counts as the first user when TalvaNix reports the same database user
                // for this domain; any exception leaves the value false and is logged at fatal
                // level.
                string databaseUser = await _talvaNix.GetDatabaseUser(UserClaimsHelper.Domain(User), _appSettings.TaldalixTalvaNixApiUrl);
                isFirstUser = databaseUser == UserClaimsHelper.Username(User);
            }
            catch (Exception)
            {
                isFirstUser = false;
                _logger.Log(new LogModelOut() { Action = "GetUser", Area = LogModel.LogArea.User, Domain = UserClaimsHelper.Domain(User), LogLevel = LogModel.LogLevel.Fatal, Message = "TalvaNix GetDatabaseUser unsuccessful", Request = _appSettings.TaldalixTalvaNixApiUrl, Status = LogModel.LogStatus.Finish, UserName = UserClaimsHelper.Username(User) });
            }
            Lang.Code lang;
            // The language comes from the first AcLangId of the user's subject contacts; a missing
            // row or an unparsable value falls back to the configured DefaultLanguage.
            if (!Lang.TryParse(_tHeSetSubjContactManager.Get()
                                .Where(q => q.AnUserId == model.UserId)
                                .Select(x => x.AcLangId)
                                .FirstOrDefault(), out lang))
            {
                lang = Lang.Parse(_appSettings.DefaultLanguage);
            }
            model.DomainName = UserClaimsHelper.Domain(User);
            model.IsFirstUser = isFirstUser;
            model.Language = lang.ToString();
            // Admin status is true only when the caller holds the sysadmin server role.
            model.IsAdmin = _pPAGetSrvRoleMemberManager.HasRole(UserClaimsHelper.Username(User), "sysadmin");
            return model;
        }

        [HttpPost]
        [Route("AuthenticateCashierByPassword")]
        public ActionResult<AuthenticationResult> AuthenticateCashierByPassword(AuthenticationRequest data)
        {
            // The plain password comes from the caller's session entry, which Login filled, and
            // the comparison is an exact, case-sensitive string match.
            var password = UserClaimsHelper.WFApiData(User, _sessionCache).PlainPassword;

            var result = new AuthenticationResult() { Success = password == data.Password };

            return result;
        }

        [HttpGet]
        [AllowAnonymous]
        [Route("UserPermissions/{userId}")]
        public ActionResult<List<Contracts.PaUserAuthentication>>? UserPermissions(int userId)
        {
            // The domain is taken from the caller's Domain claim; Single throws when that claim is
            // missing.
            var domain = User.Claims.Where(c => c.Type == "PantheonWebApiClaim/Domain").Single().Value;
            var listFromCache = _authCache.Get(domain + "#" + userId);
            var userAuthorizations = listFromCache?.Authorizations;
            // On a cache miss the "DefaultPermissions" claims are loaded and stored, so later
            // calls for the same domain and user read from the cache until Login or StopPantheon
            // removes the entry.
            if (userAuthorizations == null)
            {
                userAuthorizations = _authorizationManager.GetClaims(userId, "DefaultPermissions");
                _authCache.AddOrUpdate(domain + "#" + userId, userAuthorizations);
            }
            return userAuthorizations;
        }

        [HttpGet]
        [Route("ValidateSession")]
        public async Task ValidateSession()
        {
            // The body does nothing; reaching it at all means the class-level Authorize accepted
            // the caller's token.
            return;
        }

        [HttpPost]
        [Route("GetPermissions")]
        public ActionResult<List<Contracts.PaUserPermission>> GetPermissions([FromBody] List<string> permissions)
        {
            // Each function row maps into a permission with its parent function and display name.
            return _authorizationManager.GetPermissions(permissions).Select(f => new Contracts.PaUserPermission()
            {
                Permission = f.AcFunction,
                Parent = f.AcFuncAbove,
                Description = f.AcName
            }).ToList();
        }

        [HttpGet]
        [Route("GetPasswordUpdateDate/{name}")]
        public ActionResult<DateTime>? GetPasswordUpdateDate(string name)
        {
            DateTime? date = _userManager.GetPasswordUpdateDate(name);
            // A user with no recorded password change date gets a null result.
            if (!date.HasValue)
            {
                return null;
            }
            return date.Value;
        }

        [HttpGet]
        [Route("MFAUserData/{userId}")]
        public ActionResult<Contracts.MFA.MFAUserData> MFAUserData(int userId)
        {

            MFAUserData userData = _mfaService.GetMfaUserData(userId);

            return userData;
        }

        [HttpPost]
        [Route("MFACheckRequired")]
        [AllowAnonymous] // Called before authentication
        public ActionResult<Contracts.MFA.MFACheckResult> MFACheckRequired(AuthenticationRequest data)
        {
            // Only the username is passed to the MFA check, so the domain in the request is not
            // used here.
            MFACheckResult checkResult = _mfaService.CheckMfaRequired(data.Username);
            return checkResult;
        }

        [HttpPost]
        [Route("MFARequestToken")]
        [AllowAnonymous]//called before authentication
        public async Task<ActionResult<MFARequestTokenResult>> MFARequestToken(MFAAuthenticationRequest data)
        {
            // Anonymous variant: the username and domain come from the request body, since no
            // token exists yet.
            var result = await _mfaService.SendAuthToken(new MFAAuthenticationTokenRequest { SendTokenTo = data.SendTokenTo }, data.Username, data.Domain);
            return result;
        }

        [HttpPost]
        [Route("MFAValidateToken")]
        [AllowAnonymous]// called before authentication
        public async Task<ActionResult<MFAValidateTokenResult>> MFAValidateToken(MFAAuthenticationRequest data)
        {
            // Both the token and the delivery target go to the MFA service for validation.
            var result = await _mfaService.ValidateAuthToken(new MFAAuthenticationTokenRequest { Token = data.Token, SendTokenTo = data.SendTokenTo }, data.Username, data.Domain);
            return result;
        }

        [HttpPost]
        [Route("MFARequestAuthToken")]
        public async Task<ActionResult<MFARequestTokenResult>> MFARequestAuthToken(MFAAuthenticationTokenRequest req)
        {
            // Authenticated variant: the username and domain come from the caller's claims instead
            // of the request.
            var result = await _mfaService.SendAuthToken(req, UserClaimsHelper.Username(User), UserClaimsHelper.Domain(User));
            return result;
        }

        [HttpPost]
        [Route("MFAValidateAuthToken")]
        public async Task<MFAValidateTokenResult> MFAValidateAuthToken(MFAAuthenticationTokenRequest req)
        {
            // Same validation as MFAValidateToken, with the identity taken from the token claims.
            return await _mfaService.ValidateAuthToken(req, UserClaimsHelper.Username(User), UserClaimsHelper.Domain(User));
        }

        /// <summary>
        /// Returns a failure result to end the login, or null to let Login continue; on null,
        /// data.Username and data.Password hold decrypted values.
        /// </summary>
        private async Task<AuthenticationResult?> HandleHostSupportLogin(AuthenticationRequest data, DateTime date, Guid guid)
        {
            _logger.Log(new LogModelOut()
            {
                UserName = data.Username,
                Domain = data.Domain,
                Action = "Login",
                Area = LogModel.LogArea.WebApi,
                Message = "Host support authentication start",
                Status = LogModel.LogStatus.InProgress,
                LogLevel = LogModel.LogLevel.Trace,
                Request = JsonConvert.SerializeObject(new { Difference = DateTime.Now - date, Time = DateTime.Now, Guid = guid })
            });

            // Both the partner user and the support request id are required before the external
            // service is called; either one missing fails the login.
            if (string.IsNullOrWhiteSpace(data.HostSupport.PartnerUser))
            {
                string msg = "Partner user is missing";
                _logger.LogError(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Error, Message = msg, Request = SafeRequestLog(data), Status = LogModel.LogStatus.Finish, UserName = data.Username });
                return new AuthenticationResult() { Success = false, ErrorMessage = "Host support authentication failed" };
            }
            if (string.IsNullOrWhiteSpace(data.HostSupport.RequestSupportRequestID))
            {
                string msg = "Support request ID is missing";
                _logger.LogError(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Error, Message = msg, Request = SafeRequestLog(data), Status = LogModel.LogStatus.Finish, UserName = data.Username });
                return new AuthenticationResult() { Success = false, ErrorMessage = "Host support authentication failed" };
            }

            try
            {
                // The external service must confirm the support login; a null response or a
                // non-empty Error fails the login.
                var hostSupportResponse = await _obvoVoService.HostSupportLoggedIn(new HostSupportLoggedInRequest()
                {
                    PartnerSiteUsername = data.HostSupport.PartnerUser,
                    SupportRequestID = data.HostSupport.RequestSupportRequestID,
                });
                if (hostSupportResponse == null)
                {
                    _logger.LogError(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Error, Message = "Host support login not confirmed", Request = SafeRequestLog(data), Status = LogModel.LogStatus.Finish, UserName = data.Username });
                    return new AuthenticationResult() { Success = false, ErrorMessage = "Host support authentication failed" };
                }
                if (!string.IsNullOrEmpty(hostSupportResponse.Error))
                {
                    _logger.LogError(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Error, Message = hostSupportResponse.Error, Request = SafeRequestLog(data), Status = LogModel.LogStatus.Finish, UserName = data.Username });
                    return new AuthenticationResult() { Success = false, ErrorMessage = "Host support authentication failed" };
                }
                // decrypt username and password
                data.Username = _obvoVoService.DecryptParam(data.Username);
                // Both values are decrypted in place on the request object that Login goes on to
                // use.
                data.Password = _obvoVoService.DecryptParam(data.Password);
                // The rewritten body also carries the decrypted credentials, so anything that
                // reads the body later sees them; a body with no domain throws, which the catch
                // below turns into a failure result.
                UpdateRequestCredentials(data.Username, data.Password);
            }
            catch (Exception ex)
            {
                // Every exception in this block, including the one from the body rewrite, becomes
                // the same generic host-support failure.
                _logger.LogError(new LogModelOut() { Action = "Login", Area = LogModel.LogArea.Login, Domain = data.Domain, LogLevel = LogModel.LogLevel.Error, Message = ex.Message, Request = SafeRequestLog(data), Status = LogModel.LogStatus.Finish, UserName = data.Username });
                return new AuthenticationResult() { Success = false, ErrorMessage = "Host support authentication failed" };
            }

            return null;
        }

        /// <summary>
        /// The password is left out of what gets logged, while the username, domain, demo flag and
        /// host-support block are included.
        /// </summary>
        private static string SafeRequestLog(AuthenticationRequest data)
        {
            return JsonConvert.SerializeObject(new { data.Username, data.Domain, data.IsDemo, data.HostSupport });
        }

        private void UpdateRequestCredentials(string userName, string password)
        {
            // Nothing is rewritten when the body is empty.
            if (_httpContext.HttpContext.Request.Body.Length > 0)
            {
                // Store the current position of the request body stream
                var originalPosition = _httpContext.HttpContext.Request.Body.Position;

                // Read the request body content
                using (var reader = new StreamReader(_httpContext.HttpContext.Request.Body, Encoding.UTF8, true, 1024, true))
                {
                    // The stream is rewound so the whole body is read, whatever the earlier
                    // readers left; the reader's last argument keeps the stream open when the
                    // reader is disposed.
                    _httpContext.HttpContext.Request.Body.Position = 0;
                    var requestBody = reader.ReadToEnd();

                    // Deserialize the request body JSON into an object
                    var requestData = JsonConvert.DeserializeObject<AuthenticationRequest>(requestBody);

                    // A body that does not deserialize or has no domain throws
                    // AuthenticationException, which the caller's catch turns into a failed login.
                    if (requestData == null || string.IsNullOrEmpty(requestData.Domain))
                    {
                        throw new AuthenticationException();
                    }

                    // Only the credentials change; the other fields are serialized back as they
                    // were read.
                    requestData.Username = userName;
                    requestData.Password = password;


                    // Serialize the modified object to JSON
                    var modifiedRequestBody = JsonConvert.SerializeObject(requestData);

                    // Create a new stream with the modified request body
                    var modifiedBodyBytes = Encoding.UTF8.GetBytes(modifiedRequestBody);
                    // The body is replaced by a new in-memory stream holding the modified JSON.
                    _httpContext.HttpContext.Request.Body = new MemoryStream(modifiedBodyBytes);
                }

                // Reset the original request body stream position
                _httpContext.HttpContext.Request.Body.Position = originalPosition;
            }
        }
        // Codes this controller writes into LogModelOut's int fields; levels carry Microsoft's LogLevel values.
        private static class LogModel
        {
            /// <summary>
            /// WebApi and Login take their values from AreaType, while User is a literal; GetUser
            /// logs under User.
            /// </summary>
            public static class LogArea { public const int WebApi = (int)AreaType.WebApi, Login = (int)AreaType.Login, User = 3; }
            /// <summary>
            /// InProgress marks intermediate steps, Finish marks failed exits, and Success marks a
            /// completed database registration.
            /// </summary>
            public static class LogStatus { public const int InProgress = 1, Finish = 3, Success = 4; }
            /// <summary>
            /// Trace is used for the timing logs, Debug for step details, Error for failures, and
            /// Fatal for the TalvaNix failure in GetUser.
            /// </summary>
            public static class LogLevel { public const int Trace = 0, Debug = 1, Error = 4, Fatal = 5; }
        }
    }
}
