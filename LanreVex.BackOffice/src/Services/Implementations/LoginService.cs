/*
 * Signs a user into the back office against the Pantheon web API and builds the cookie identity
 * that later requests read. LogIn runs a fixed sequence: authenticate, register the login in the
 * per-domain licence registry, load the user and system parameters, check the country localization
 * and password length, then gather claims from several API clients into one list and hand it to
 * OWIN's cookie sign-in. A failed step returns a LoginStatusModel with Success false and stops the
 * sequence before any sign-in. The static Licensing registry is shared across requests: a login
 * adds an entry keyed by a fresh licensing id, and LogOut or a later login carrying that id in its
 * claims removes it. The date and guid fields tag the default log entries so the steps of one
 * login can be correlated and timed.
 */
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanreVex.BackOffice.Authorization;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Security;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebClient.PantheonApi.Interfaces;
using static LanreVex_Data.Configuration.POSConfig;
using SELTATIX.Contracts.Enums;
using Localization = SELTATIX.Contracts.Enums.Localization;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;
using LocalizerLocalization = LanreVex_Data.Localizations.Localizer.Loc;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Runs login and logout through injected Pantheon API clients. The date and guid fields are
    /// set once at construction, so every default log entry from one instance shares a guid and
    /// measures elapsed time from when the instance was created.
    /// </summary>
    public class LoginService : Interfaces.ILoginService
    {
        private readonly IPantheonApiLoggerClient _logger;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiSuperUserClient _pantheonApiSuperUserClient;
        private readonly IPantheonApiLicencesClient _licencesClient;
        private readonly IPantheonApiUsersClient _pantheonApiUsersClient;
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiEmployeeClient _pantheonApiEmployeeClient;
        private readonly IPantheonApiGranulesClient _granulesClient;

        /// <summary>
        /// Start point for the elapsed value in default log entries. It is not reset per call, so
        /// elapsed keeps growing across every login handled by the same instance.
        /// </summary>
        private DateTime date = DateTime.Now;
        /// <summary>
        /// Correlation id written into default log entries, so all steps logged by one instance can
        /// be grouped.
        /// </summary>
        private Guid guid = Guid.NewGuid();

        public LoginService(
            IPantheonApiLoggerClient logger,
            IPantheonApiUserClient pantheonApiUserClient,
            IPantheonApiSuperUserClient pantheonApiSuperUserClient,
            IPantheonApiLicencesClient licencesClient,
            IPantheonApiUsersClient pantheonApiUsersClient,
            IPantheonApiCompanyDataClient pantheonApiCompanyDataClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient,
            IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient,
            IPantheonApiEmployeeClient pantheonApiEmployeeClient,
            IPantheonApiGranulesClient granulesClient)
        {
            _logger = logger;
            _pantheonApiUserClient = pantheonApiUserClient;
            _pantheonApiSuperUserClient = pantheonApiSuperUserClient;
            _licencesClient = licencesClient;
            _pantheonApiUsersClient = pantheonApiUsersClient;
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiEmployeeClient = pantheonApiEmployeeClient;
            _granulesClient = granulesClient;
        }

        /// <summary>
        /// Returns Success true with the user's granules only after every check passes and the
        /// cookie is issued. claimsIdentity is the caller's existing identity and is used only to
        /// drop its earlier licence entry. authInfo is given the new token and user id, and then
        /// its Roles supply the permissions.
        /// </summary>
        public async Task<LoginStatusModel> LogIn(LoginViewModel loginModel, ClaimsIdentity claimsIdentity, IOwinContext owinContext, IAuthInfo authInfo)
        {
            await Log(loginModel, "Login Start");

            var claims = new List<Claim>();
            // A new key for this session's entry in the domain licence registry. It is stored in
            // the LicensingID claim, so LogOut and the next login can remove the same entry.
            var licensingId = Guid.NewGuid().ToString();
            // Only a domain ending in TEST_SELTATIX, compared case-insensitively, counts as demo; a
            // null or empty domain is never demo.
            var isDemo = !string.IsNullOrEmpty(loginModel.DomainName) ? loginModel.DomainName.ToUpper().EndsWith("TEST_SELTATIX") : false;

            // Authenticate user with the provided username and password
            var apiUserResponse = await AuthenticateUser(loginModel, isDemo);
            // A null result, a failed result and a success without a token all count as failed
            // authentication. The blockade check that follows only chooses which message and
            // Blockade flag the caller sees.
            if (apiUserResponse == null || !apiUserResponse.Success || string.IsNullOrEmpty(apiUserResponse.Token))
            {
                await Log(loginModel, "Authenticate failed");
                var isBlockade = await CheckIsBlockade(loginModel);
                var message = isBlockade ? LocalizerLocalization.Blockade : LocalizerLocalization.InvalidLogin;
                return new LoginStatusModel { Success = false, Message = message, Blockade = isBlockade };
            }

            // Check licensing restrictions for the user
            var licencingStatus = await CheckLicence(licensingId, loginModel, apiUserResponse, claims);
            // CheckLicence fails only for CM licences. In that case it has already removed the
            // registry entry that GetLicenceType added for licensingId before returning.
            if (!licencingStatus.Success)
            {
                return licencingStatus;
            }

            // Initialize PAAS info retrieval in a separate task to run concurrently
            PaasVersionModel paasInfo = null;
            // Runs concurrently with the calls below and is awaited before SetPaasClaims reads
            // paasInfo.
            var paasTaskInitializer = Task.Run(async () => { paasInfo = await _pantheonApiCompanyDataClient.GetPaasInfo(apiUserResponse.Token); });

            // Get the authenticated user's full information and system parameters
            var paUser = await GetUser(loginModel, apiUserResponse.Token);
            // A missing user ends the login with the invalid-login message. GetUser has already
            // logged the cause, with the login model serialized without its password.
            if (paUser == null)
            {
                return new LoginStatusModel { Success = false, Message = LocalizerLocalization.InvalidLogin };
            }

            var sysParam = await GetSysParam(loginModel, apiUserResponse.Token);
            // Missing system parameters end the login with a general error, since the country code
            // and document key lengths below come from them.
            if (sysParam == null)
            {
                return new LoginStatusModel { Success = false, Message = LocalizerLocalization.GeneralError };
            }

            await Log(loginModel, "Pre Permissions PAAS info");

            await Log(loginModel, "Post Permissions PAAS info");

            // Both TryParse results are ignored and only the out values are used. localizationCode
            // comes from the CountryCode translation in the site default language.
            // databaseLocalization comes from the site configuration.
            Localization.TryParse(LocalizerLocalization.GetTranslation("CountryCode", Lang.Parse(WebPOSConfig.SiteConfig.DefaultLanguage)), out var localizationCode);
            Localization.TryParse(WebPOSConfig.SiteConfig.DatabaseLocalization, out var databaseLocalization);

            // Compare database localization with the system parameter country code
            if (databaseLocalization != Localization.Parse(sysParam.CompanyCountryCode))
            {
                // The mismatch is logged with both values for diagnosis, but the user only sees
                // the generic invalid-login message.
                await Log(loginModel: loginModel,
                    message: "Localization mismatch",
                    logStatus: LogStatus.Error,
                    logArea: LogArea.Security,
                    level: Level.Error,
                    request: JsonConvert.SerializeObject(new { CurrentDbLocalization = databaseLocalization, LocalizationInSysParam = sysParam.CompanyCountryCode }));

                return new LoginStatusModel { Success = false, Message = LocalizerLocalization.InvalidLogin };
            }

            // Check if the password meets the minimum length requirement
            var checkPasswordLength = await CheckPasswordLength(loginModel.Password, apiUserResponse.Token);
            // Valid credentials still do not sign in when the password is shorter than the company
            // minimum. The returned model carries LoginError "MinLength" and the minimum, so the
            // caller can ask for a password change.
            if (!checkPasswordLength.Success)
            {
                return checkPasswordLength;
            }

            // Removes the registry entry recorded by the caller's previous identity, so signing in
            // again from an already signed-in session does not leave that older entry behind.
            SetDomainNameClaim(claimsIdentity);

            authInfo.SetCredentials(apiUserResponse.Token, paUser.UserId);

            // The roles are read only after authInfo holds the new credentials. The same list
            // feeds both SetGeneralClaims and the role claims.
            var paPermissions = authInfo.Roles().ToList();

            // Claims are only appended to the list here and in the calls below. Nothing reaches
            // the cookie until SignIn builds the identity from the finished list.
            await SetUserClaims(claims, paUser, apiUserResponse.Token);

            await SetGeneralClaims(claims, loginModel, paPermissions, databaseLocalization, localizationCode, apiUserResponse, licensingId, sysParam, isDemo);

            await SetCompanyClaims(claims, loginModel, apiUserResponse.Token);

            // Waits for the PAAS task started above so paasInfo is set before it is read.
            await paasTaskInitializer;
            // If GetPaasInfo threw, the await above rethrows that exception and the login stops
            // there. A null paasInfo is handled inside SetPaasClaims.
            SetPaasClaims(claims, paasInfo);

            // Handle and set user granules
            var granulesList = await HandleGranules(claims, apiUserResponse.Token, paUser.UserId);

            SetPermissionClaims(claims, paPermissions, apiUserResponse.Token);

            await SetUserPersonSettingsClaim(claims, paUser.UserId);

            SetPoaClaim(claims, loginModel.PoaApplicationName);

            // This step must come after every claim has been added, because the identity is built
            // once from the list.
            await SignIn(claims, loginModel, owinContext);

            // Switches the localizer to the user's language, falling back to the site default when
            // the user's language does not parse.
            SetLanguage(paUser.Language);

            await Log(loginModel, "Login End");

            return new LoginStatusModel { Success = true, Message = string.Empty, Granules = granulesList };
        }

        /// <summary>
        /// Stops the Pantheon session for the current user's token, then removes this session's
        /// licence entry using the DomainName and LicensingID claims written at login. After that
        /// it signs out the application cookie, abandons the session and deletes the cashier
        /// cookie.
        /// </summary>
        public async Task LogOut(ClaimsIdentity claimsIdentity, IOwinContext owinContext, HttpSessionStateBase session, HttpResponseBase response)
        {
            await _pantheonApiUserClient.StopPantheon(CurrentUser.PantheonWebApiToken);
            var domainName = claimsIdentity.Claims.FirstOrDefault(claim => claim.Type == "BoClaim/DomainName");
            var licId = claimsIdentity.Claims.FirstOrDefault(claim => claim.Type == "BoClaim/LicensingID");
            if (licId != null)
            {
                // The domain is upper-cased to match the key that GetLicenceType used when it
                // added the entry.
                Licensing.RemoveLic(domainName.Value.ToUpper(), licId.Value);
            }
            owinContext.Authentication.SignOut("ApplicationCookie");
            session.Abandon();
            CookieHelper.RemoveCookie(response, JwtToken.CashierCookieName);
        }

        /// <summary>
        /// Trims the domain and username but sends the password unchanged. A null domain or
        /// username throws at Trim before any API call is made.
        /// </summary>
        private async Task<AuthenticationResult> AuthenticateUser(LoginViewModel loginModel, bool isDemo)
        {
            var authenticationRequest = new AuthenticationRequest()
            {
                Domain = loginModel.DomainName.Trim(),
                Username = loginModel.Username.Trim(),
                Password = loginModel.Password,
                IsDemo = isDemo
            };

            await Log(loginModel, "Pre authentication");
            var authenticationResponse = await _pantheonApiUserClient.AuthenticateAsync(authenticationRequest);
            await Log(loginModel, "Authenticate done");

            return authenticationResponse;
        }

        /// <summary>
        /// Returns the API user as is. When there is none it returns null, after logging an error
        /// with the login model serialized without its password.
        /// </summary>
        private async Task<PaUser> GetUser(LoginViewModel loginModel, string token)
        {
            await Log(loginModel, "Pre GetUserAsync");
            var paUser = await _pantheonApiUserClient.GetUserAsync(token);
            await Log(loginModel, "Post GetUserAsync");
            if (paUser == null)
            {
                await Log(loginModel: loginModel, message: "User does not exist", isLoginModelSerizalization: true, logStatus: LogStatus.Error, logArea: LogArea.Security, level: Level.Error);
            }
            return paUser;
        }

        /// <summary>
        /// Returns null when the API has no system parameters and logs the error first. LogIn
        /// treats that null as a general error.
        /// </summary>
        private async Task<PaSysParams> GetSysParam(LoginViewModel loginModel, string token)
        {
            await Log(loginModel, "Pre GetSysParams");
            var sysParam = await _pantheonApiSysParamClient.Get(token);
            await Log(loginModel, "Post GetSysParams");
            if (sysParam == null)
            {
                await Log(loginModel: loginModel, message: "SysParam null. Country code is maybe not set.", isLoginModelSerizalization: true, logStatus: LogStatus.Error, logArea: LogArea.Security, level: Level.Error);
            }
            return sysParam;
        }

        private async Task<List<PaUserAuthentication>> GetPermissions(LoginViewModel loginModel, int userId)
        {
            await Log(loginModel, "Get permissions");
            var paPermissions = await _pantheonApiUserClient.GetUserPermissions(String.Empty, userId);
            await Log(loginModel, "Got permissions");
            return paPermissions;
        }

        /// <summary>
        /// Falls back to a default setting with all three leader-only flags false when the API
        /// returns none. This way the UserPersonSetting claim always holds a serialized object.
        /// </summary>
        private async Task<UserPersonSetting> GetUserPersonSettings(int userId)
        {
            var userPersonSettings = await _pantheonApiUserClient.GetUserPersonSetting(userId);
            if (userPersonSettings == null)
            {
                userPersonSettings = new UserPersonSetting
                {
                    UserId = userId,
                    CalendarOnlyLeader = false,
                    PersonOnlyLeader = false,
                    TravelOrderOnlyLeader = false
                };
            }

            return userPersonSettings;

        }

        /// <summary>
        /// Reduces the work-order document types to one code. Any X, or S and M together, gives X;
        /// otherwise S or M alone gives that letter, and anything else gives an empty string. For
        /// example, types {S, M} give X, {M} gives M, and a null or empty list gives "".
        /// </summary>
        private async Task<string> GetManufacturingType(LoginViewModel loginModel, string token)
        {
            string manufacturingType = string.Empty;

            var documentTypes = await _pantheonApiDocumentTypeClient.GetWorkOrdersDocTypes(token);
            if (documentTypes != null && documentTypes.Any())
            {
                if ((documentTypes.Any(a => a.ProdWOType == "X")) || (documentTypes.Any(a => a.ProdWOType == "S") && documentTypes.Any(a => a.ProdWOType == "M")))
                {
                    manufacturingType = "X"; // MANUFACTURING, SERVICE i.e COMBINED
                }
                else if (documentTypes.Any(a => a.ProdWOType == "S"))
                {
                    manufacturingType = "S"; // SERVICE
                }
                else if (documentTypes.Any(a => a.ProdWOType == "M"))
                {
                    manufacturingType = "M"; // MANUFACTURING
                }
            }

            await Log(loginModel, "Got work orders");

            return manufacturingType;
        }

        /// <summary>
        /// Records this login in the shared per-domain registry and returns the licence type of the
        /// domain's licence ident. Lock and Release bracket the refresh of the total and the
        /// addition of this session's entry, and Release sits in finally so it runs even if that
        /// work throws.
        /// </summary>
        private async Task<LicenseType> GetLicenceType(string licencingId, string domain, string userName, string webApiToken)
        {
            // Domain keys are upper-cased, so "Demo" and "DEMO" share one registry entry.
            var domainLic = Licensing.DomainLicenses.GetOrAdd(domain.ToUpper(), new DomainLicense());

            domainLic.Lock();

            try
            {
                // Any exception while fetching licences sets the total to -1 with an empty ident
                // instead of failing the login.
                try
                {
                    domainLic.LastErrorAuth = false;

                    var licensesResponse = await _licencesClient.GetLicenses(webApiToken);
                    var primaryLicense = licensesResponse.GetPrimaryLicense();

                    domainLic.SetLicTotal(primaryLicense.Count, primaryLicense.LicenseIdent);
                }
                catch (Exception)
                {
                    domainLic.SetLicTotal(-1, String.Empty);
                }

                // GetOrAdd keeps an existing entry for this id. In either case its user name and
                // timestamp are overwritten with the current login.
                var lic = domainLic.Licenses.GetOrAdd(licencingId, new License());

                lic.userName = userName.ToUpper();
                lic.timestamp = DateTime.Now;
            }
            finally
            {
                domainLic.Release();
            }

            // The type is derived from the ident stored on the domain entry, which is empty after
            // a failed licence fetch.
            return LicenseHelper.GetType(domainLic.LicenseIdent);
        }

        /// <summary>
        /// Asks the super-user client about a blockade only when the BlockadeCheck setting is
        /// exactly "1". Otherwise, or when no blockade is found, it logs a plain authentication
        /// failure and returns false.
        /// </summary>
        private async Task<bool> CheckIsBlockade(LoginViewModel loginModel)
        {
            if (WebPOSConfig.BlockadeCheck.Check == "1")
            {
                if (await _pantheonApiSuperUserClient.CheckIsBlockade(loginModel.Username))
                {
                    // Blockade
                    await Log(loginModel, "Blockade", true, LogStatus.Error, LogArea.Security, Level.Error);

                    return true;
                }
            }

            await Log(loginModel, "User authentication failed", true, LogStatus.Error, LogArea.Security, Level.Error);

            return false;
        }

        /// <summary>
        /// Only CM licences are restricted. For them, any user except AD is refused when the
        /// authentication result carries a licence value. Otherwise the user must appear among the
        /// named users returned by the API. Each refusal first removes this session's registry
        /// entry, so the refused login leaves nothing behind.
        /// </summary>
        private async Task<LoginStatusModel> CheckLicence(string licensingId, LoginViewModel loginModel, AuthenticationResult apiUserResponse, List<Claim> claims)
        {
            var licenceType = await GetLicenceType(licensingId, loginModel.DomainName, loginModel.Username, apiUserResponse.Token);
            // The licence type claim is added before any check, so it is in the list even when
            // this method refuses the login.
            claims.Add(new Claim("BoClaim/LicenseType", licenceType.ToString()));

            if (licenceType == LicenseType.CM)
            {
                var domainLic = Licensing.DomainLicenses.GetOrAdd(loginModel.DomainName.ToUpper(), new DomainLicense());

                // The AD exemption compares upper-cased names, so "ad" is exempt too.
                if (loginModel.Username.ToUpper() != "AD" && !string.IsNullOrEmpty(apiUserResponse.License))
                {
                    License remObj;

                    domainLic.Licenses.TryRemove(licensingId, out remObj);

                    await Log(loginModel, "User has invalid license", true, LogStatus.Error, LogArea.Security, Level.Error);

                    return new LoginStatusModel { Success = false, Message = LocalizerLocalization.InvalidLogin };
                }

                if (loginModel.Username.ToUpper() != "AD")
                {
                    var limit = domainLic.LicenseIdent.GetNamedUsersLimit();

                    // Asks for at most the ident's named-user limit of users, sorted by AcName,
                    // without the admin, with local licences only and status "T". Only names in
                    // this page count as licensed.
                    var users = await _pantheonApiUsersClient.GetUsersAsync(apiUserResponse.Token, new SELTATIXUserListRequest()
                    {
                        Length = limit.Value,
                        SortColumn = "AcName",
                        IncludeAdmin = false,
                        LocalLicenceOnly = true,
                        Status = "T"
                    });

                    // The names are cached on the domain entry as the API sent them, while the
                    // membership test below compares upper-cased names.
                    domainLic.NamedUsers = users.Items.Select(u => u.Username).ToList();

                    var userFound = users.Items.Select(u => u.Username.ToUpper()).Contains(loginModel.Username.ToUpper());

                    if (!userFound)
                    {
                        License remObj;

                        domainLic.Licenses.TryRemove(licensingId, out remObj);

                        await Log(loginModel, "User not licensed", true, LogStatus.Error, LogArea.Security, Level.Error);

                        return new LoginStatusModel { Success = false, Message = LocalizerLocalization.InvalidLogin };
                    }
                }
            }

            return new LoginStatusModel() { Success = true, Message = string.Empty };
        }

        /// <summary>
        /// Compares the entered password with the company minimum length. For example, with a
        /// minimum of 8 a six-character password fails with PasswordMinLength 8. Its message joins
        /// the formatted too-short text and the change-password text with a space.
        /// </summary>
        private async Task<LoginStatusModel> CheckPasswordLength(string password, string token)
        {
            var passwordSysParamFields = await _pantheonApiCompanyDataClient.PasswordSysParamFields(token);
            if (password.Length < passwordSysParamFields.MinLength)
            {
                return new LoginStatusModel
                {
                    Success = false,
                    LoginError = "MinLength",
                    PasswordMinLength = passwordSysParamFields.MinLength,
                    Message = String.Format("{0} {1}", String.Format(LocalizerLocalization.PasswordLengthTooShort, passwordSysParamFields.MinLength), LocalizerLocalization.POAChangeYourPassword)
                };
            }

            return new LoginStatusModel() { Success = true, Message = string.Empty };
        }

        /// <summary>
        /// Adds no claim. It only removes the registry entry named by the identity's LicensingID
        /// claim under its upper-cased DomainName claim, and does nothing when the identity or
        /// either claim is missing.
        /// </summary>
        private void SetDomainNameClaim(ClaimsIdentity claimsIdentity)
        {
            if (claimsIdentity != null)
            {
                var licClaim = claimsIdentity.Claims.FirstOrDefault(claim => claim.Type == "BoClaim/LicensingID");

                if (licClaim != null)
                {
                    var domainName = claimsIdentity.Claims.FirstOrDefault(claim => claim.Type == "BoClaim/DomainName");

                    if (domainName != null)
                    {
                        License remObj;

                        Licensing.DomainLicenses.GetOrAdd(domainName.Value.ToUpper(), new DomainLicense()).Licenses.TryRemove(licClaim.Value, out remObj);
                    }
                }
            }
        }

        /// <summary>
        /// Adds identity claims from the user record. The user name fills the anUserID, Code,
        /// Username and Name claims, and Name is the name claim type of the identity built in
        /// SignIn. The email, Oib and several Y/N flags are fixed values, and a missing worker id
        /// becomes an empty EmployeeId.
        /// </summary>
        private async Task SetUserClaims(List<Claim> claims, PaUser paUser, string token)
        {
            var workerId = await _pantheonApiEmployeeClient.GetWorkerByUserId(token, paUser.UserId);
            claims.Add(new Claim("BoClaim/PantheonWebApiToken", token));
            claims.Add(new Claim("BoClaim/anUserID", paUser.Username));
            claims.Add(new Claim("BoClaim/Code", paUser.Username));
            claims.Add(new Claim("BoClaim/Username", paUser.Username));
            claims.Add(new Claim("BoClaim/PaWeb", paUser.PaWeb.ToString()));
            claims.Add(new Claim(ClaimTypes.Name, paUser.Username));
            claims.Add(new Claim("BoClaim/DisplayName", paUser.DisplayName));
            claims.Add(new Claim("BoClaim/EmployeeId", workerId ?? string.Empty));
            claims.Add(new Claim("BoClaim/DomainName", paUser.DomainName));
            claims.Add(new Claim("BoClaim/Email", ""));
            claims.Add(new Claim("BoClaim/HasXsiteAccess", "N"));
            claims.Add(new Claim("BoClaim/IsActive", "Y"));
            claims.Add(new Claim("BoClaim/IsCloud", "N"));
            claims.Add(new Claim("BoClaim/IsRoot", "N"));
            claims.Add(new Claim("BoClaim/IsStaff", "N"));
            claims.Add(new Claim("BoClaim/IsSuperuser", "N"));
            claims.Add(new Claim("BoClaim/Oib", string.Empty));
            claims.Add(new Claim("BoClaim/UserId", paUser.UserId.ToString()));
            claims.Add(new Claim("BoClaim/UserUid", paUser.UserAnQId.ToString()));
            claims.Add(new Claim("BoClaim/IsAdmin", paUser.IsAdmin.ToString()));
        }

        /// <summary>
        /// Adds configuration, localization, token, document key and flag claims. The only API call
        /// made here is the manufacturing type lookup.
        /// </summary>
        private async Task SetGeneralClaims(
            List<Claim> claims,
            LoginViewModel loginModel,
            List<PaUserAuthentication> paPermissions,
            Localization.Code databaseLocalization,
            Localization.Code localizationCode,
            AuthenticationResult apiUserResponse,
            string licensingId,
            PaSysParams sysParam,
            bool isDemo)
        {
            var sysDefaultLoc = WebPOSConfig.SiteConfig.DefaultLocalization;
            // CountryCode is "hr" unless the site default localization is exactly "SL", which
            // gives "si".
            var realLoc = "hr";
            if (sysDefaultLoc == "SL")
            {
                realLoc = "si";
            }

            var manufacturingType = await GetManufacturingType(loginModel, apiUserResponse.Token);

            claims.Add(new Claim("BoClaim/ApiUrl", ConfigurationManager.AppSettings.Get("PantheonWebApiUrl")));
            claims.Add(new Claim("BoClaim/MasterSiteId", "0"));
            claims.Add(new Claim("BoClaim/localizationi18n", WebPOSConfig.SiteConfig.LocalizationI18n));
            claims.Add(new Claim("BoClaim/localizationDate", WebPOSConfig.SiteConfig.LocalizationDate));
            claims.Add(new Claim("BoClaim/DefaultLanguage", WebPOSConfig.SiteConfig.DefaultLanguage));
            claims.Add(new Claim("BoClaim/DatabaseLocalization", databaseLocalization.ToString()));
            claims.Add(new Claim("BoClaim/Localization", localizationCode.ToString()));
            claims.Add(new Claim("BoClaim/CountryCode", realLoc));
            claims.Add(new Claim("BoClaim/PantheonWebApiToken", apiUserResponse.Token));
            claims.Add(new Claim("BoClaim/LicenseDatabase", apiUserResponse.License ?? string.Empty));
            claims.Add(new Claim("BoClaim/DocKeyLenYear", sysParam != null ? sysParam.DocKeyLenYear.ToString() : string.Empty));
            claims.Add(new Claim("BoClaim/DocKeyLenDocType", sysParam != null ? sysParam.DocKeyLenDocType.ToString() : string.Empty));
            claims.Add(new Claim("BoClaim/DocKeyLenNumber", sysParam != null ? sysParam.DocKeyLenNumber.ToString() : string.Empty));
            claims.Add(new Claim("BoClaim/LicensingID", licensingId));
            claims.Add(new Claim("BoClaim/IsDemo", isDemo.ToString()));
            // Convert.ToBoolean turns a missing setting into False and throws for text that is not
            // a boolean.
            claims.Add(new Claim("BoClaim/IsHost", Convert.ToBoolean(ConfigurationManager.AppSettings.Get("IsHost")).ToString()));
            claims.Add(new Claim("BoClaim/IsAutoTest", Convert.ToBoolean(ConfigurationManager.AppSettings.Get("IsAutoTest")).ToString()));
            claims.Add(new Claim("BoClaim/ManufacturingType", manufacturingType));
            // The claim is the negation of the fiscal printer check. Its second argument is true
            // once FiscalDateNew is set and its date is today or earlier.
            claims.Add(new Claim("BoClaim/IsInServerFiscalization", (!Localization.IsInFiscalPrinterLocalization(localizationCode, (sysParam.FiscalDateNew.HasValue && sysParam.FiscalDateNew.Value.Date <= DateTime.Now.Date))).ToString()));
            claims.Add(new Claim("BoClaim/SqlTrace", string.Empty));
        }

        /// <summary>
        /// Missing company data leaves all three claims empty. The build version drops its dots, so
        /// "1.2.3" becomes "123".
        /// </summary>
        private async Task SetCompanyClaims(List<Claim> claims, LoginViewModel loginModel, string token)
        {
            var companyInfo = await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(token);

            await Log(loginModel, "Got company info");

            claims.Add(new Claim("BoClaim/CompanyName", companyInfo != null && !string.IsNullOrEmpty(companyInfo.CompanyName) ? companyInfo.CompanyName : string.Empty));
            claims.Add(new Claim("BoClaim/IsVATObligee", companyInfo != null ? companyInfo.IsVATObligee.ToString() : string.Empty));
            claims.Add(new Claim("BoClaim/DbBuildVersion", companyInfo != null && companyInfo.DbBuildVersionView != null ? companyInfo.DbBuildVersionView.Replace(".", "") : string.Empty));
        }

        /// <summary>
        /// Each PAAS field becomes an empty string when the model or the field is null, because
        /// Claim rejects a null value and the claims stay present either way.
        /// </summary>
        private void SetPaasClaims(List<Claim> claims, PaasVersionModel paasInfo)
        {
            claims.Add(new Claim("BoClaim/PaasIP", paasInfo?.PaasIP == null ? string.Empty : paasInfo?.PaasIP));
            claims.Add(new Claim("BoClaim/PaasLocalization", paasInfo?.PaasLocalization == null ? string.Empty : paasInfo?.PaasLocalization));
            claims.Add(new Claim("BoClaim/PaasVersion", paasInfo?.PaasVersion == null ? string.Empty : paasInfo?.PaasVersion));
            claims.Add(new Claim("BoClaim/Enc", paasInfo?.Enc == null ? string.Empty : paasInfo?.Enc));
        }

        private void SetPermissionClaims(List<Claim> claims, List<PaUserAuthentication> paPermissions, string token)
        {
            // A function gets a Role claim when any of select, update or delete is allowed. These
            // role claims are what the identity's role claim type reads.
            foreach (var permission in paPermissions)
            {
                if (permission.CanSelect || permission.CanUpdate || permission.CanDelete)
                {
                    claims.Add(new Claim(ClaimTypes.Role, permission.Function));
                }
            }
        }

        private async Task SetUserPersonSettingsClaim(List<Claim> claims, int userId)
        {
            var personSettings = await GetUserPersonSettings(userId);

            claims.Add(new Claim("BoClaim/UserPersonSetting", JsonConvert.SerializeObject(personSettings)));
        }

        private void SetPoaClaim(List<Claim> claims, string applicationName)
        {
            // The POA application claim is added only when a name was posted, so its absence marks
            // a login without one.
            if (!string.IsNullOrEmpty(applicationName))
            {
                claims.Add(new Claim("BoClaim/POAApplicationName", applicationName ?? string.Empty));
            }
        }

        /// <summary>
        /// Asks the API to update granules before reading the user's list. Each granule name
        /// becomes a claim type with the value "True", and HasGranules records whether there are
        /// any. A null list is returned unchanged to LogIn.
        /// </summary>
        private async Task<List<PaGranule>> HandleGranules(List<Claim> claims, string token, int userId)
        {
            await _granulesClient.UpdateGranules(token, false);

            var paGranulesList = await _granulesClient.GetByIdAsync(token, userId);
            var hasGranules = paGranulesList != null && paGranulesList.Any();

            claims.Add(new Claim("BoClaim/HasGranules", hasGranules.ToString()));
            if (hasGranules)
            {
                foreach (var paGranule in paGranulesList)
                {
                    claims.Add(new Claim(paGranule.Granule, true.ToString()));
                }
            }

            return paGranulesList;
        }

        /// <summary>
        /// Builds the identity with Name and Role as its name and role claim types, matching the
        /// claims added earlier.
        /// </summary>
        private async Task SignIn(List<Claim> claims, LoginViewModel loginModel, IOwinContext owinContext)
        {
            var identity = new ClaimsIdentity(claims, "ApplicationCookie", ClaimTypes.Name, ClaimTypes.Role);
            var authManager = owinContext.Authentication;

            await Log(loginModel, "Presignin");

            // The cookie is persistent and expires TokenValidityHours after now. A missing setting
            // converts to 0 hours, and non-numeric text makes Convert.ToInt32 throw.
            authManager.SignIn(new AuthenticationProperties
            {
                IsPersistent = true,
                ExpiresUtc = DateTime.Now.AddHours(Convert.ToInt32(ConfigurationManager.AppSettings.Get("TokenValidityHours")))
            }, identity);

            await Log(loginModel, "Postsignin");
        }

        /// <summary>
        /// Parses the user's language. When it does not parse, the site default language is used
        /// instead, and the result becomes the localizer's language.
        /// </summary>
        private void SetLanguage(string userLanguage)
        {
            Lang.Code _userLanguage;

            if (!Lang.TryParse(userLanguage, out _userLanguage))
            {
                _userLanguage = Lang.Parse(WebPOSConfig.SiteConfig.DefaultLanguage);
            }

            LocalizerLocalization.SetLanguage(_userLanguage, true);
        }

        /// <summary>
        /// Builds one login log entry. Request is the explicit request when one is given; otherwise
        /// it is the login model without its password when asked, and otherwise the elapsed time
        /// since construction, the current time and the instance guid.
        /// </summary>
        private async Task Log(LoginViewModel loginModel, string message, bool isLoginModelSerizalization = false, LogStatus logStatus = LogStatus.Ok, LogArea logArea = LogArea.Security, Level level = Level.Information, string request = null)
        {
            var logModel = new LogModel
            {
                UserName = loginModel.Username,
                Domain = loginModel.DomainName,
                Action = "Login",
                Area = logArea,
                Message = message,
                Status = logStatus,
                LogLevel = level,
                Request = request ?? (isLoginModelSerizalization ? SerializeWithoutPassword(loginModel) : JsonConvert.SerializeObject(new { elapsed = DateTime.Now - date, time = DateTime.Now, guid = guid }))
            };

            await _logger.Log(logModel);
        }

        /// <summary>
        /// Converts the model to a JObject and removes its Password property before writing compact
        /// JSON, so the logged text leaves out the password.
        /// </summary>
        private static string SerializeWithoutPassword(LoginViewModel loginModel)
        {
            var json = JObject.FromObject(loginModel);
            json.Remove(nameof(LoginViewModel.Password));
            return json.ToString(Formatting.None);
        }
    }
}
