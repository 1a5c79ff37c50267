/*
 * Carries out the security steps of a login. It replaces a user's cached session and authorization
 * data, checks password age, password length and multi-factor requirements, refreshes licences and
 * granules, and issues a signed JWT access token plus a refresh token. Caches are keyed two ways:
 * the session cache by domain and the string AcUserId, and the auth and user-auth caches by domain
 * and the numeric AnUserId. The check methods return null when the login may go on and a result
 * object otherwise. GenerateSecurityTokens uses the same user-auth cache key as SetAuthSession.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.MFA;
using LanreVex.WebApi.Security.AuthSession;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using SELTATIX.Contracts;
using SELTATIX.Contracts.Enums;
using LanreVex.WFClient.PantheonApi;
using LanreVex.WebApi.Helpers;
using SELTATIX.ObvoVo.Contracts;

namespace LanreVex.WebApi.Services.Implementations.v2.AuthLoginV2
{
    /// <summary>
    /// Handles security-related operations: tokens, sessions, authentication, validation.
    /// </summary>
    public class AuthLoginSecurityHandler
    {
        /// <summary>
        /// Shared login service, used here only for logging.
        /// </summary>
        private readonly AuthLoginV2Service _context;
        private readonly AppSettings _appSettings;
        private readonly ISessionCache _sessionCache;
        private readonly IUserAuthCache _userAuthCache;
        private readonly IAuthCache _authCache;
        private readonly ISysUserManager _userManager;
        private readonly ITPaSysParamManager _sysParamManager;
        private readonly IMFAService _mfaService;
        private readonly IGranuleV2Service _granuleService;
        private readonly ILicenceV2Service _licenceService;
        private readonly IAuthSessionService _authSessionService;

        public AuthLoginSecurityHandler(
            AuthLoginV2Service context,
            AppSettings appSettings,
            ISessionCache sessionCache,
            IUserAuthCache userAuthCache,
            IAuthCache authCache,
            ISysUserManager userManager,
            ITPaSysParamManager sysParamManager,
            IMFAService mfaService,
            IGranuleV2Service granuleService,
            ILicenceV2Service licenceService,
            IAuthSessionService authSessionService)
        {
            _context = context;
            _appSettings = appSettings;
            _sessionCache = sessionCache;
            _userAuthCache = userAuthCache;
            _authCache = authCache;
            _userManager = userManager;
            _sysParamManager = sysParamManager;
            _mfaService = mfaService;
            _granuleService = granuleService;
            _licenceService = licenceService;
            _authSessionService = authSessionService;
        }

        public void SetSession(AuthLoginRequestV2 dto, AuthUserCandidate candidate, TRaMasterComSite site)
        {
            // The existing session is read before ClearExistingSessionAuth removes this user's
            // entries from all three caches; the new session is added only after that removal.
            var existingSession = _sessionCache.Get(candidate.Domain, candidate.AcUserId);
            ClearExistingSessionAuth(candidate);
            SetAuthSession(dto, candidate, site, existingSession);
        }

        private void SetAuthSession(AuthLoginRequestV2 dto, AuthUserCandidate candidate, TRaMasterComSite site, SessionInfo existingSession)
        {
            // The web flag AcWeb is stored as a boolean through BooleanHelper.FlagToBoolean. The
            // UserAuth below is a snapshot of candidate fields, with the int DatabaseLocalization
            // cast back to Localization.Code.
            _sessionCache.GetOrAdd(candidate.Domain, candidate.AcUserId, dto.Password, site.ServerName, site.DatabaseName, BooleanHelper.FlagToBoolean(candidate.AcWeb));
            _userAuthCache.Add(_userAuthCache.CacheKey(candidate.Domain, candidate.AnUserId), new UserAuth
            {
                UserId = candidate.AnUserId,
                UserQid = candidate.AnQId,
                Employee = candidate.Employee,
                Licence = candidate.LicenceId,
                ManufacturingType = candidate.ManufacturingType,
                IsAdmin = candidate.IsAdmin,
                IsFirstUser = candidate.IsFirstUser,
                LanguageId = candidate.LanguageId,
                IsInServerFiscalization = candidate.IsInServerFiscalization,
                DatabaseLocaleCode = (Localization.Code)candidate.DatabaseLocalization,
                IsDemo = candidate.IsDemo,
                Licences = candidate.Licences
            });
        }

        private void ClearExistingSessionAuth(AuthUserCandidate candidate)
        {
            _sessionCache.Remove(candidate.Domain, candidate.AcUserId);
            // The auth cache key is the domain, a hash sign and the numeric user id; for example,
            // domain acme and AnUserId 42 give acme#42.
            _authCache.Remove(string.Concat(candidate.Domain, "#", candidate.AnUserId.ToString()));
            _userAuthCache.Remove(_userAuthCache.CacheKey(candidate.Domain, candidate.AnUserId));
        }

        public AuthPasswordValidationResult ValidatePasswordExpiration(AuthUserCandidate candidate, string password)
        {
            var passwordUpdateDate = _userManager.GetPasswordUpdateDate(candidate.AcUserId);
            // Only the first row of system parameters is used, reduced to its four password
            // settings.
            var sysParam = _sysParamManager.Get()
                .Select(s => new PasswordSysParamFields
                {
                    Entropy = s.AnPassEntropy,
                    MinLength = s.AnMinLenOfPassword,
                    ValidityDays = s.AnPassValidDays,
                    ValidityDaysCheck = s.AnPassValidDaysChk
                })
                .FirstOrDefault();

            // A value of -1 switches a rule off. ValidityDays -1 disables both the expiry and the
            // warning, while ValidityDaysCheck -1 disables only the warning.
            bool passwordConstraintsAreEnabled = sysParam.ValidityDays != -1;
            bool passwordCheckIsEnabled = sysParam.ValidityDaysCheck != -1;

            // A missing update date counts as age 0, so daysToExpiry equals ValidityDays. Example:
            // ValidityDays 90 and a password changed 85 days ago give daysToExpiry 5.
            double passwordAgeInDays = passwordUpdateDate == null ? 0 : (DateTime.Now.Date - passwordUpdateDate)?.TotalDays ?? 0.0;
            double daysToExpiry = sysParam.ValidityDays - passwordAgeInDays;

            bool passwordIsExpired = passwordConstraintsAreEnabled && daysToExpiry <= 0;
            // The warning window lies strictly between 0 and ValidityDaysCheck days. With
            // daysToExpiry 5 and ValidityDaysCheck 7 the warning applies; at 0 or below, the
            // password counts as expired instead.
            bool passwordIsThreshold = passwordConstraintsAreEnabled && passwordCheckIsEnabled && daysToExpiry > 0 && daysToExpiry < sysParam.ValidityDaysCheck;

            // The order of checks decides which single result is returned: expiry beats minimum
            // length, and length beats the expiry warning. Null means no finding.
            if (passwordIsExpired)
            {
                return new AuthPasswordValidationResult
                {
                    IsValid = false,
                    IsExpired = true
                };
            }
            
            if (password.Count() < sysParam.MinLength)
            {
                return new AuthPasswordValidationResult
                {
                    IsValid = false,
                    IsMinLengthError = true,
                    MinLength = sysParam.MinLength
                };
            }

            // Check if password is about to expire
            if (passwordIsThreshold)
            {
                // This is only a warning, so IsValid stays true. DaysRemaining truncates, so 4.5
                // days left is reported as 4.
                return new AuthPasswordValidationResult
                {
                    IsValid = true,
                    IsWarning = true,
                    DaysRemaining = (int)daysToExpiry
                };
            }

            return null;
        }

        public async Task<AuthLoginResultV2> CheckMfaValidity(AuthUserCandidate candidate, AuthLoginRequestV2 dto)
        {
            AuthLoginResultV2 result;
            
            //Login with token
            if (dto.MfaValidateToken != null)
            {
                // A supplied MFA token replaces the required-MFA check. Only a response that is
                // both successful and valid lets the login continue.
                var validateTokenResult = await _mfaService.ValidateAuthToken(dto.MfaValidateToken, dto.Username, dto.Domain);

                if (validateTokenResult != null && validateTokenResult.IsSuccess && validateTokenResult.IsValid)
                {
                    return null;
                }

                if (validateTokenResult != null)
                {
                    // A service message of False is mapped to the MfaValidationFailed code; any
                    // other message is passed through. A null response becomes GeneralError.
                    var message = validateTokenResult.Message == "False" ? "MfaValidationFailed" : validateTokenResult.Message;
                    result = new AuthLoginResultV2(false, message, null) { State = "MFA" };
                }
                else
                {   
                    result = new AuthLoginResultV2(false, "GeneralError", null) { State = "MFA" };
                }

                return result;
            }

            // Standard login flow
            var mfaCheckResult = _mfaService.CheckMfaRequired(candidate.AcUserId);
            // Without a check result, the login is refused as MfaValidationFailed.
            if (mfaCheckResult == null)
            {
                return new AuthLoginResultV2(false, "MfaValidationFailed", null) { State = "MFA" };
            }

            //If MFA is required on the next login, or something is wrong with the check, return an error
            if (mfaCheckResult.IsRequired || !mfaCheckResult.IsSuccess)
            {
                // The result's success flag copies IsSuccess, so a working check that requires MFA
                // gives a result built with true. The full check result is attached as Payload.
                result = new AuthLoginResultV2<MFACheckResult>(mfaCheckResult.IsSuccess)
                {
                    State = "MFA",
                    Payload = mfaCheckResult
                };
                return result;
            }

            return null;
        }

        public async Task RefreshLicencesGranules(AuthLoginRequestV2 dto, AuthUserCandidate candidate)
        {
            // Licences are refreshed against the app-wide WFApiUrl2 before granules are updated,
            // and the two awaits run in sequence.
            var wfApiData = Helpers.AuthLoginV2Helper.GetWfApiData(dto, candidate);
            await _licenceService.Refresh(wfApiData, dto.Domain, _appSettings.WFApiUrl2);
            await _granuleService.Update(true);
        }

        public string GenerateAccessToken(AuthLoginRequestV2 dto, AuthUserCandidate candidate, AuthSysParams sysParams, string paasApiURL)
        {
            // The signing key is the ASCII bytes of the Secret setting, used for HMAC-SHA256, and
            // Issuer also serves as the audience.
            var key = Encoding.ASCII.GetBytes(_appSettings.Secret);
            // The claims carry the login identity, currency, localization and PaaS API URL. A null
            // or empty AcWorker becomes an empty value and a null AcWeb becomes F, as Claim
            // rejects null values. Expiry is TokenValidityHours after now in UTC; for example, 8
            // gives an eight-hour token.
            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(new[] {
                    new Claim("PantheonWebApiClaim/Domain", dto.Domain),
                    new Claim("PantheonWebApiClaim/DatabaseUsername", dto.Username),
                    new Claim("PantheonWebApiClaim/UserId", candidate.AnUserId.ToString()),
                    new Claim("PantheonWebApiClaim/AcSubject", string.IsNullOrEmpty(candidate.AcWorker)?string.Empty:candidate.AcWorker),
                    new Claim("PantheonWebApiClaim/PaWeb", candidate.AcWeb == null ? "F" : candidate.AcWeb),
                    new Claim("PantheonWebApiClaim/DatabaseUserId", candidate.AcUserId),
                    new Claim("PantheonWebApiClaim/PrimCurrency", sysParams.AcPrimCurrency),
                    new Claim("PantheonWebApiClaim/IsDemo", false.ToString()),
                    new Claim("PantheonWebApiClaim/IsInServerFiscalization", (!candidate.IsInServerFiscalization).ToString()),
                    new Claim("PantheonWebApiClaim/Localization", candidate.Localization),
                    new Claim(WFApiBaseClientPaas.PaasApiURLClaimName, paasApiURL)
                }),
                Expires = DateTime.UtcNow.AddHours(_appSettings.TokenValidityHours),
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), "http://www.w3.org/2001/04/xmldsig-more#hmac-sha256"),
                Issuer = _appSettings.Issuer,
                Audience = _appSettings.Issuer
            };
            var tokenHandler = new JwtSecurityTokenHandler();
            var token = tokenHandler.CreateToken(tokenDescriptor);
            _context.LogInfo("GenerateAccessToken", "Token created", dto, dto.Username, dto.Domain);
            // WriteToken serializes the signed token to its compact string form.
            return tokenHandler.WriteToken(token);
        }

        public (string accessToken, string refreshToken) GenerateSecurityTokens(
            AuthLoginRequestV2 dto, 
            AuthUserCandidate candidate, 
            AuthSysParams sysParams, 
            string paasApiURL)
        {
            // The access token is created first because the refresh token is generated from it,
            // together with the user-auth cache key used when the session was stored.
            var accessToken = GenerateAccessToken(dto, candidate, sysParams, paasApiURL);
            var refreshToken = _authSessionService.GenerateRefreshToken(
                accessToken, 
                candidate.AnUserId, 
                candidate.Domain, 
                _userAuthCache.CacheKey(candidate.Domain, candidate.AnUserId));
            
            return (accessToken, refreshToken);
        }

        public bool DestroySession()
        {
            // Returns the outcome of invalidating the current auth session unchanged.
            if (!_authSessionService.Invalidate())
            {
                return false;
            }
            return true;
        }
    }
}
