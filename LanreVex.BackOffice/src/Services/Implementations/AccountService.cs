using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;
using LocalizerLocalization = LanreVex_Data.Localizations.Localizer.Loc;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// The POA sign-in: checks the credentials through the WebApi's Authentication routes and
    /// builds the identity the controller signs in; the POA step adds the granules and refuses a
    /// user who holds no user licence.
    /// </summary>
    public class AccountService : IAccountService
    {
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiEmployeeClient _pantheonApiEmployeeClient;
        private readonly IPantheonApiGranulesClient _granulesClient;
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
        private readonly IUserLicenceService _userLicenceService;
        private readonly ILoginService _loginService;
        private readonly IAuthInfo _authInfo;

        public AccountService(IPantheonApiUserClient pantheonApiUserClient, IPantheonApiEmployeeClient pantheonApiEmployeeClient, IPantheonApiGranulesClient granulesClient,
            IPantheonApiCompanyDataClient pantheonApiCompanyDataClient, IUserLicenceService userLicenceService, ILoginService loginService, IAuthInfo authInfo)
        {
            _pantheonApiUserClient = pantheonApiUserClient;
            _pantheonApiEmployeeClient = pantheonApiEmployeeClient;
            _granulesClient = granulesClient;
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
            _userLicenceService = userLicenceService;
            _loginService = loginService;
            _authInfo = authInfo;
        }

        public async Task<LoginResult> LoginAsync(LoginViewModel loginModel)
        {
            var authentication = await _pantheonApiUserClient.AuthenticateAsync(new AuthenticationRequest
            {
                Domain = loginModel.DomainName.Trim(),
                Username = loginModel.Username.Trim(),
                Password = loginModel.Password
            });
            if (authentication == null || !authentication.Success || string.IsNullOrEmpty(authentication.Token))
            {
                return new LoginResult { Success = false, ErrorMessage = LocalizerLocalization.InvalidLogin };
            }

            var paUser = await _pantheonApiUserClient.GetUserAsync(authentication.Token);
            if (paUser == null)
            {
                return new LoginResult { Success = false, ErrorMessage = LocalizerLocalization.InvalidLogin };
            }
            var workerId = await _pantheonApiEmployeeClient.GetWorkerByUserId(authentication.Token, paUser.UserId);

            var claims = new List<Claim>
            {
                new Claim("BoClaim/PantheonWebApiToken", authentication.Token),
                new Claim("BoClaim/Username", paUser.Username),
                new Claim(ClaimTypes.Name, paUser.Username),
                new Claim("BoClaim/DisplayName", paUser.DisplayName ?? string.Empty),
                new Claim("BoClaim/FullName", paUser.FullName ?? string.Empty),
                new Claim("BoClaim/EmployeeId", workerId ?? string.Empty),
                new Claim("BoClaim/DomainName", paUser.DomainName ?? loginModel.DomainName.Trim()),
                new Claim("BoClaim/UserId", paUser.UserId.ToString()),
                new Claim("BoClaim/UserUid", paUser.UserAnQId.ToString()),
                new Claim("BoClaim/IsAdmin", paUser.IsAdmin.ToString())
            };
            if (!string.IsNullOrEmpty(authentication.ApiUrl))
            {
                claims.Add(new Claim("BoClaim/ApiUrl", authentication.ApiUrl));
            }

            // The permission functions held at any level become the role claims, as for the back office.
            _authInfo.SetCredentials(authentication.Token, paUser.UserId);
            claims.AddRange(_authInfo.Roles().Where(p => p.CanSelect || p.CanUpdate || p.CanDelete).Select(p => new Claim(ClaimTypes.Role, p.Function)));

            return new LoginResult
            {
                Success = true,
                Token = authentication.Token,
                Identity = new ClaimsIdentity(claims, "ApplicationCookie", ClaimTypes.Name, ClaimTypes.Role)
            };
        }

        public async Task LogOutPOA(ClaimsIdentity claimsIdentity, Microsoft.Owin.IOwinContext owinContext, HttpSessionStateBase session, HttpResponseBase response)
        {
            await _loginService.LogOut(claimsIdentity, owinContext, session, response);
        }

        public async Task<LoginResult> HandlePoaSpecificLoginPOA(LoginResult loginResult, LoginViewModel loginModel)
        {
            var licences = await GetAvailableUserLicences(webApiToken: loginResult.Token);
            if (licences == null || !licences.Any())
            {
                return new LoginResult { Success = false, ShouldLogOut = true, ErrorMessage = LocalizerLocalization.LicenseErrorInvalidUserLicense };
            }

            var userId = int.Parse(loginResult.Identity.FindFirst("BoClaim/UserId").Value);
            var granules = await _granulesClient.GetByIdAsync(loginResult.Token, userId);
            var hasGranules = granules != null && granules.Any();
            loginResult.Identity.AddClaim(new Claim("BoClaim/HasGranules", hasGranules.ToString()));
            if (hasGranules)
            {
                loginResult.Identity.AddClaims(granules.Select(g => new Claim(g.Granule, true.ToString())));
            }
            if (!string.IsNullOrEmpty(loginModel.PoaApplicationName))
            {
                loginResult.Identity.AddClaim(new Claim("BoClaim/POAApplicationName", loginModel.PoaApplicationName));
            }

            return loginResult;
        }

        /// <summary>
        /// Expired once the password is older than the validity days; a warning within the days
        /// of the check before that. No validity days: never expires.
        /// </summary>
        public async Task<PasswordValidationResult> ValidatePasswordExpiration(string token, string username)
        {
            var passwordFields = await _pantheonApiCompanyDataClient.PasswordSysParamFields(token);
            if (passwordFields == null || passwordFields.ValidityDays <= 0)
            {
                return new PasswordValidationResult { IsValid = true, PasswordFields = passwordFields };
            }

            var updateDate = await _pantheonApiUserClient.GetPasswordUpdateDate(token, username);
            var daysRemaining = (updateDate.Date.AddDays(passwordFields.ValidityDays) - DateTime.Today).Days;
            var isExpired = daysRemaining <= 0;
            var isWarning = !isExpired && daysRemaining <= passwordFields.ValidityDaysCheck;

            return new PasswordValidationResult
            {
                IsValid = !isExpired,
                IsExpired = isExpired,
                IsWarning = isWarning,
                DaysRemaining = Math.Max(daysRemaining, 0),
                Message = isExpired ? LocalizerLocalization.PasswordExpired : isWarning ? string.Format(LocalizerLocalization.PasswordExpiresInNDays, daysRemaining) : null,
                PasswordFields = passwordFields
            };
        }

        public async Task<List<UserLicence>> GetAvailableUserLicences(LoginViewModel loginModel = null, string webApiToken = null)
        {
            if (!string.IsNullOrEmpty(webApiToken) || loginModel == null)
            {
                return await _userLicenceService.GetUserLicences(webApiToken);
            }

            return await _userLicenceService.GetAuthUserLicences(new AuthenticationRequest
            {
                Domain = loginModel.DomainName.Trim(),
                Username = loginModel.Username.Trim(),
                Password = loginModel.Password
            });
        }
    }
}
