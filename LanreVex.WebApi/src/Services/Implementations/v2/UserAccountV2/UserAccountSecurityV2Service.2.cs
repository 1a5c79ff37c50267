/*
 * Handles the security side of user accounts: which permissions a user holds, the permissions
 * mode, granule values, database logins, password changes and checks on proposed passwords and
 * usernames. Most operations first turn the account's qId into its internal user id through
 * GetUserId, then pass the change to the injected managers. UpdateAuthorization and UpdatePassword
 * catch exceptions and report failure through UserAccountActionResult, but only
 * UpdateAuthorization writes an error log entry. SetupUserPermissions runs both security copies
 * before it applies the permissions mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.AspNetCore.Http;
using System.Security.Claims;

namespace LanreVex.WebApi.Services.Implementations.v2.UserAccountV2;

public class UserAccountSecurityV2Service : IUserAccountSecurityV2Service
{
    private readonly IAuthorizationManager _authorizationManager;
    private readonly ISqlLoginManager _sqlLoginManager;
    private readonly IGranulesManager _granulesManager;
    private readonly ITPaSysParamManager _sysParamManager;
    private readonly ITHeSetSubjContactManager _setSubjContactManager;
    private readonly IUserAuthV2Service _userAuthService;
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly Microsoft.Extensions.Logging.ILogger<UserAccountSecurityV2Service> _logger;

    /// <summary>
    /// Reads HttpContext on each access, so it reflects whichever request is current when LogError
    /// runs; nothing else here uses it.
    /// </summary>
    private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;

    public UserAccountSecurityV2Service(
        IAuthorizationManager authorizationManager,
        ISqlLoginManager sqlLoginManager,
        IGranulesManager granulesManager,
        ITPaSysParamManager sysParamManager,
        ITHeSetSubjContactManager setSubjContactManager,
        IUserAuthV2Service userAuthService,
        IHttpContextAccessor httpContextAccessor,
        Microsoft.Extensions.Logging.ILogger<UserAccountSecurityV2Service> logger)
    {
        _authorizationManager = authorizationManager;
        _sqlLoginManager = sqlLoginManager;
        _granulesManager = granulesManager;
        _sysParamManager = sysParamManager;
        _setSubjContactManager = setSubjContactManager;
        _userAuthService = userAuthService;
        _httpContextAccessor = httpContextAccessor;
        _logger = logger;
    }

    /// <summary>
    /// Builds one entry per permission in the "DefaultPermissions" set. Claims keeps only functions
    /// whose claim has CanDelete set, and IsActive is true only when the user id is positive and
    /// the function is among them, so an unknown qId (user id 0) marks every entry inactive.
    /// </summary>
    public List<UserAccountAuthorizations> GetAuthorizationsList(int qId)
    {
        var userId = GetUserId(qId);
        var claims = _authorizationManager.GetClaims(userId, "DefaultPermissions")
            .Where(c => c.CanDelete)
            .Select(c => c.Function);

        // This list decides both which permissions are looked up and the order of the returned
        // list.
        var validPermissions = new List<string>(Permissions.GetPermissions("DefaultPermissions"));

        // Entries are keyed by function, so each function returned by GetPermissions must be
        // distinct for ToDictionary to succeed.
        var permissions = _authorizationManager.GetPermissions(validPermissions)
            .Select(x => new UserAccountAuthorizations
            {
                Name = x.AcName,
                Permission = x.AcFunction,
                ParentPermission = x.AcFuncAbove,
                IsActive = userId > 0 && claims.Contains(x.AcFunction)
            })
            .ToDictionary(x => x.Permission, x => x);

        return validPermissions
            .Select(x =>
            {
                // A permission that GetPermissions did not return leaves permission null, so the
                // result always has as many items as validPermissions but may hold null entries.
                permissions.TryGetValue(x, out var permission);
                return permission;
            })
            .ToList();
    }

    public UserAccountActionResult UpdateAuthorization(UserAccountAuthorizationsUpdate dto)
    {
        // When IsAD reports true, the change is refused before any lookup or write.
        if (_userAuthService.IsAD())
        {
            return new UserAccountActionResult(false, "ActionInsufficientPrivilegesError");
        }

        try
        {
            var userId = GetUserId(dto.UserQId);

            // The single IsActive flag is passed for all three trailing arguments, so those
            // settings always change together.
            _sqlLoginManager.UpdatePermission(userId, dto.Permission, dto.ParentPermission, dto.IsActive, dto.IsActive, dto.IsActive);
            return new UserAccountActionResult(true);
        }
        catch (Exception e)
        {
            // The exception message is logged together with the request serialized to JSON.
            LogError(nameof(UpdateAuthorization), e.Message, dto);
            return new UserAccountActionResult(false);
        }
    }

    public void SaveUserGranules(UserAccountSave model, THeSetSubjContact user)
    {
        if (model.Granules == null || model.Granules.Count == 0)
        {
            return;
        }

        var existing = _granulesManager.GetUserGranuleValues(user.AnUserId)
            .Where(x => !string.IsNullOrEmpty(x.UserValue))
            .ToDictionary(x => x.GranuleId, x => x.UserValue);

        // Sends only granules that changed. Example: stored {1:"a"}, incoming {1:"a", 2:"b", 3:""}
        // sends only 2:"b"; incoming 1:"" would be sent because it differs from "a". Stored empty
        // values were dropped above, so they count as absent.
        var data = model.Granules
            .Where(x => !existing.ContainsKey(x.GranuleId) && !string.IsNullOrEmpty(x.UserValue) ||
                        existing.ContainsKey(x.GranuleId) && existing.TryGetValue(x.GranuleId, out var s) && s != x.UserValue)
            .Select(x => new UserGranuleValues { GranuleId = x.GranuleId, UserValue = x.UserValue });

        _granulesManager.SetUserGranules(user.AnUserId, data.ToList());
    }

    public void SetPermissionsMode(int userId, string mode)
    {
        if (string.IsNullOrEmpty(mode))
        {
            return;
        }

        // Any non-empty mode other than Full, including an unrecognised string, passes false.
        _authorizationManager.SetPermissionsTo(userId, mode == UserPermissionsSettingOption.Full);
    }

    public void SetupUserPermissions(int userId, string permissionsMode)
    {
        _sqlLoginManager.CopySecurity(userId);
        _sqlLoginManager.CopyDocTypeSecurity(userId);
        // The mode is applied after the copies, and an empty mode leaves the copied settings
        // unchanged.
        SetPermissionsMode(userId, permissionsMode);
    }

    public void GrantDbAccess(string username)
    {
        // Access and role are granted only together and only when no database login exists, so a
        // repeat call changes nothing.
        if (!_sqlLoginManager.DbLoginExists(username))
        {
            _sqlLoginManager.GrantDbAccess(username);
            _sqlLoginManager.AddDbRole(username);
        }
    }

    public async Task<UserAccountActionResult> UpdatePassword(UserAccountPasswordUpdate dto)
    {
        try
        {
            if (string.IsNullOrEmpty(dto.Password))
            {
                return new UserAccountActionResult(false, "PasswordMissingError");
            }

            var user = await _setSubjContactManager.Get()
                            .Where(x => x.AnQid == dto.QId)
                            .Select(x => new { Username = x.AcUserId, IsPaWeb = x.AcWeb == "T" })
                            .AsNoTracking()
                            .FirstOrDefaultAsync();

            if (user == null)
            {
                return new UserAccountActionResult(false, "UserNotFoundError");
            }

            // The old password goes in as null, and IsPaWeb fills both trailing flags.
            _sqlLoginManager.ChangePassword(user.Username, null, dto.Password, user.IsPaWeb, user.IsPaWeb);
            return new UserAccountActionResult(true);
        }
        catch (Exception)
        {
            // Failures here are not logged and return no message key.
            return new UserAccountActionResult(false);
        }
    }

    public UserAccountPasswordVerificationResult VerifyPassword(string password)
    {
        // The minimum length is taken from the first system parameter row.
        var minPasswordLength = _sysParamManager.Get()
                                    .Select(x => x.AnMinLenOfPassword)
                                    .FirstOrDefault();

        var result = new UserAccountPasswordVerificationResult
        {
            MinLength = minPasswordLength,
            MinLengthCriteria = password.Length >= minPasswordLength,
            UpperLowerCaseCriteria = Regex.IsMatch(password, "[A-Z]") && Regex.IsMatch(password, "[a-z]"),
            SpecialCharsCriteria = Regex.IsMatch(password, "[ `!@#$%^&₹*()_+\\-=\\[\\]{};':\"\\\\|,.<>\\/?~]")
        };

        // All three criteria must hold; digits are not required.
        result.Valid = result.MinLengthCriteria && result.UpperLowerCaseCriteria && result.SpecialCharsCriteria;

        return result;
    }

    public VerifyUsernameResult VerifyUsername(string username)
    {
        // An existing contact decides the result before logins are checked: active gives
        // UserAlreadyExists, otherwise UserAlreadyExistsNotActive.
        var user = _setSubjContactManager.GetByUsername(username);

        if (user != null)
        {
            if (BooleanHelper.FlagToBoolean(user.AcActive))
            {
                return new VerifyUsernameResult { Error = "UserAlreadyExists" };
            }

            return new VerifyUsernameResult { Error = "UserAlreadyExistsNotActive" };
        }

        // The login check runs only when no contact holds the name.
        if (_sqlLoginManager.LoginExists(username))
        {
            return new VerifyUsernameResult { Error = "LoginAlreadyExists" };
        }

        return new VerifyUsernameResult { Valid = true };
    }

    /// <summary>
    /// Returns 0 when no contact has this qId, and callers pass that 0 on unchanged.
    /// </summary>
    private int GetUserId(int qId)
    {
        return _setSubjContactManager.Get()
            .Where(x => x.AnQid == qId)
            .Select(x => x.AnUserId)
            .FirstOrDefault();
    }

    /// <summary>
    /// The payload is serialized with Newtonsoft only when given; otherwise Request stays null.
    /// </summary>
    private void LogError(string action, string message, object? payload = null)
    {
        _logger.Log(new LogModelOut
        {
            UserName = UserClaimsHelper.Username(User),
            Domain = UserClaimsHelper.Domain(User),
            Action = $"{nameof(UserAccountSecurityV2Service)}.{action}",
            Area = (int)LogArea.Security,
            Message = message,
            Status = (int)LogAreaStatus.Error,
            LogLevel = (int)LogLevel.Error,
            Request = payload != null ? Newtonsoft.Json.JsonConvert.SerializeObject(payload) : null
        });
    }
}
