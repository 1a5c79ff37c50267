/*
 * Manages a user account's security: listing and updating permissions, saving granule values,
 * setting up SQL logins and database access, and checking and changing passwords. Most methods
 * resolve the account's internal user id from its contact row's QId before calling the domain
 * managers. UpdatePassword is the shared path for both updates by QId and ChangePassword by
 * username. On success it also updates any cached session for the caller's domain so that it holds
 * the new password. Failures are logged through LogError, which stamps each entry with the current
 * caller's username and domain from the request claims.
 */
using System.Linq.Expressions;
using System.Security.Claims;
using System.Text.RegularExpressions;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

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
    private readonly ILogger<UserAccountSecurityV2Service> _logger;
    private readonly ISessionCache _sessionCache;
    /// <summary>
    /// The null-forgiving dereference means LogError and the session update in UpdatePassword need
    /// an active HTTP request; outside one, this throws.
    /// </summary>
    private ClaimsPrincipal User => _httpContextAccessor.HttpContext!.User;

    public UserAccountSecurityV2Service(IAuthorizationManager authorizationManager,
        ISqlLoginManager sqlLoginManager, IGranulesManager granulesManager, ITPaSysParamManager sysParamManager,
        ITHeSetSubjContactManager setSubjContactManager,
        IUserAuthV2Service userAuthService, IHttpContextAccessor httpContextAccessor,
        ILogger<UserAccountSecurityV2Service> logger, ISessionCache sessionCache)
    {
        _authorizationManager = authorizationManager;
        _sqlLoginManager = sqlLoginManager;
        _granulesManager = granulesManager;
        _sysParamManager = sysParamManager;
        _setSubjContactManager = setSubjContactManager;
        _userAuthService = userAuthService;
        _httpContextAccessor = httpContextAccessor;
        _logger = logger;
        _sessionCache = sessionCache;
    }

    public List<UserAccountAuthorizations> GetAuthorizationsList(int qId)
    {
        // An unknown qId yields 0, because FirstOrDefault on an int gives its default, so IsActive
        // below is false for every permission.
        var userId = GetUserId(qId);

        // Only claims marked CanDelete count as granted. The sequence is left deferred, so each
        // Contains call below walks it again.
        var claims = _authorizationManager.GetClaims(userId, "DefaultPermissions")
            .Where(c => c.CanDelete)
            .Select(c => c.Function);

        var permissionsMap = LanreVex.WebApi.Contracts.Enums.Permissions.GetPermissions("DefaultPermissions");
        var data = new List<string>(permissionsMap);

        // This is keyed by function code. ToDictionary throws if two returned rows share the same
        // AcFunction.
        var permissions = _authorizationManager.GetPermissions(data)
            .Select(x => new UserAccountAuthorizations
            {
                Name = x.AcName,
                Permission = x.AcFunction,
                ParentPermission = x.AcFuncAbove,
                IsActive = userId > 0 && claims.Contains(x.AcFunction)
            })
            .ToDictionary(x => x.Permission, x => x);

        // The result keeps the order of the permission map. A code with no matching row gives a
        // null entry, because TryGetValue leaves value at its default.
        return data.Select(x =>
            {
                permissions.TryGetValue(x, out var value);
                return value;
            })
            .ToList();
    }

    public UserAccountActionResult UpdateAuthorization(UserAccountAuthorizationsUpdate dto)
    {
        // Active Directory sessions are refused before any lookup or write.
        if (_userAuthService.IsAD())
        {
            return new UserAccountActionResult(false, "ActionInsufficientPrivilegesError");
        }

        try
        {
            var userId = GetUserId(dto.UserQId);
            // The same IsActive value is passed to all three trailing flags. A missing account
            // reaches here as user id 0, unchecked.
            _sqlLoginManager.UpdatePermission(userId, dto.Permission, dto.ParentPermission, dto.IsActive, dto.IsActive,
                dto.IsActive);
            return new UserAccountActionResult(true);
        }
        catch (Exception ex)
        {
            // Only the exception message is logged; the dto goes into the entry's Request field as
            // JSON.
            LogError(nameof(UpdateAuthorization), ex.Message, dto);
            return new UserAccountActionResult(false);
        }
    }
    
    public void SaveUserGranules(UserAccountSave model, THeSetSubjContact user)
    {
        // A null or empty list leaves the stored granule values unchanged.
        if (model.Granules == null || model.Granules.Count == 0)
            return;

        // Stored empty values are dropped, so a granule stored as empty counts as absent.
        // Duplicate GranuleIds in storage would make ToDictionary throw.
        var existing = _granulesManager.GetUserGranuleValues(user.AnUserId)
            .Where(x => !string.IsNullOrEmpty(x.UserValue))
            .ToDictionary(x => x.GranuleId, x => x.UserValue);

        // A granule is saved when it is new with a non-empty value, or when it exists with a
        // different value. For example, with stored {1:"A"}, incoming 1:"A" is skipped, 2:"" is
        // skipped and 3:"B" is saved. Changing 1 to "" counts as different, so it is sent.
        var granulesToSave = model.Granules
            .Where(x =>
                (!existing.ContainsKey(x.GranuleId) && !string.IsNullOrEmpty(x.UserValue)) ||
                (existing.ContainsKey(x.GranuleId) && existing.TryGetValue(x.GranuleId, out var value) &&
                 value != x.UserValue))
            .Select(x => new UserGranuleValues
            {
                GranuleId = x.GranuleId,
                UserValue = x.UserValue
            });
            
        // This is called even when nothing changed, in which case the list is empty.
        _granulesManager.SetUserGranules(user.AnUserId, granulesToSave.ToList());
    }
    
    public void SetPermissionsMode(int userId, string mode)
    {
         // An empty mode keeps the current setting. Any other value that is not Full passes false.
         if(string.IsNullOrEmpty(mode))
             return;
        
         _authorizationManager.SetPermissionsTo(userId, mode == UserPermissionsSettingOption.Full);
    }
    
    public void SetupUserPermissions(int userId, string permissionsMode)
    {
        // The copied security rows are applied first, so the mode set afterwards acts on top of
        // them.
        _sqlLoginManager.CopySecurity(userId);
        _sqlLoginManager.CopyDocTypeSecurity(userId);
        SetPermissionsMode(userId, permissionsMode);
    }

    public void GrantDbAccess(string username)
    {
        // An existing login is left as it is, and the role is only added alongside a fresh grant.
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
                return new UserAccountActionResult(false, "PasswordMissingError");

            // AcWeb holds a "T" flag, which is read here as the web-user indicator passed on to
            // the login manager.
            var result = await _setSubjContactManager.Get()
                .Where(x => x.AnQid == dto.QId)
                .Select(x => new { Username = x.AcUserId!, IsPaWeb = x.AcWeb == "T" })
                .AsNoTracking()
                .FirstOrDefaultAsync();
                
            if (result is null)
                return new UserAccountActionResult(false, "UserNotFoundError");

            bool success;
            try
            {
                // No old password is supplied, so the change is made without checking the current
                // one.
                success = _sqlLoginManager.ChangePassword(result.Username, null, dto.Password, result.IsPaWeb, result.IsPaWeb);
                
                if (success)
                {
                    // The cache is looked up by the caller's domain and the target username, and a
                    // found entry is changed in place.
                    var domain = UserClaimsHelper.Domain(User);
                    if (!string.IsNullOrEmpty(domain))
                    {
                        var sessionInfo = _sessionCache.Get(domain, result.Username);
                        if (sessionInfo != null)
                        {
                            sessionInfo.Password = dto.Password;
                            sessionInfo.paWeb = result.IsPaWeb;
                        }
                    }
                }
                else
                {
                    // Only the password's length is logged, never its value.
                    LogError(nameof(UpdatePassword), "Change password error", new { Username = result.Username, PasswordLength = dto.Password.Length, result.IsPaWeb });
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the change or the cache update end in a plain failure result
                // without a log entry.
                return new UserAccountActionResult(false);
            }
            
            return success ? new UserAccountActionResult(true) : new UserAccountActionResult(false);
        }
        catch (Exception ex)
        {
            return new UserAccountActionResult(false);
        }
    }

    public UserAccountPasswordVerificationResult VerifyPassword(string password)
    {
        // The minimum length comes from the first system parameter row. With no row it is 0, so
        // every length passes.
        var paramValues = _sysParamManager.Get()
            .Select(x => x.AnMinLenOfPassword)
            .FirstOrDefault();

        // For example, with a minimum of 8, "Abc def!" passes all three checks: it is 8
        // characters, has both cases, and the space and "!" count as special.
        var response = new UserAccountPasswordVerificationResult
        {
            MinLength = paramValues,
            MinLengthCriteria = password.Length >= paramValues,
            UpperLowerCaseCriteria = Regex.IsMatch(password, @"[A-Z]") && Regex.IsMatch(password, @"[a-z]"),
            SpecialCharsCriteria = Regex.IsMatch(password, @"[ `!@#$%^&₹*()_+\-=\[\]{};':""\\|,.<>\/?~]")
        };

        response.Valid = response.MinLengthCriteria &&
                         response.UpperLowerCaseCriteria &&
                         response.SpecialCharsCriteria;
        return response;
    }

    public VerifyUsernameResult VerifyUsername(string username)
    {
        var userMatch = _setSubjContactManager.GetByUsername(username);

        // Existing users are checked before SQL logins, and an inactive account is reported with
        // its own error.
        if (userMatch is not null)
            return userMatch.AcActive.FlagToBoolean() ? new VerifyUsernameResult { Error = "UserAlreadyExists" } : new VerifyUsernameResult
            {
                Error = "UserAlreadyExistsNotActive"
            };

        // A login that exists without a matching user row is still reported as taken.
        var loginMatch = _sqlLoginManager.LoginExists(username);
        if (loginMatch)
            return new VerifyUsernameResult { Error = "LoginAlreadyExists" };

        return new VerifyUsernameResult{Valid = true};
    }

    public async Task<UserAccountActionResult> ChangePassword(UserAccountChangePasswordRequest dto)
    {
        try
        {
            // The cast to int? makes a missing user give null rather than 0, which keeps it apart
            // from a real QId.
            var qId = await _setSubjContactManager.Get()
                .Where(x => x.AcUserId == dto.Username)
                .Select(x => (int?)x.AnQid)
                .FirstOrDefaultAsync();

            if (qId == null)
            {
                return new UserAccountActionResult { Success = false, Error = "UserNotFound" };
            }

            // The username only serves to locate the QId; the new password then goes through the
            // same path as an update by QId.
            return await UpdatePassword(new UserAccountPasswordUpdate { QId = qId.Value, Password = dto.NewPassword });
        }
        catch (Exception ex)
        {
            LogError(nameof(ChangePassword), ex.Message, new { dto.Username });
            return new UserAccountActionResult { Success = false, Error = "ChangePasswordFailed" };
        }
    }

    public UserAccountPasswordParams GetPasswordParams()
    {
        // Returns null when the system parameter table has no rows.
        return _sysParamManager.Get()
            .Select(s => new UserAccountPasswordParams()
            {
                Entropy = s.AnPassEntropy,
                MinLength = s.AnMinLenOfPassword,
                ValidityDays = s.AnPassValidDays,
                ValidityDaysCheck = s.AnPassValidDaysChk
            })
            .FirstOrDefault();
    }

    private int GetUserId(int qId)
    {
        return _setSubjContactManager.Get()
            .Where(x => x.AnQid == qId)
            .Select(x => x.AnUserId)
            .FirstOrDefault();
    }

    private void LogError(string action, string message, object? payload = null)
    {
        // Status is always 0 here, and the level is stored as the integer value of LogLevel.Error.
        _logger.Log(new LogModelOut
        {
            UserName = UserClaimsHelper.Username(User),
            Domain = UserClaimsHelper.Domain(User),
            Action = $"UserAccountSecurityV2Service.{action}",
            Area = (int)LogAreaType.API,
            Message = message,
            Status = 0,
            LogLevel = (int)LogLevel.Error,
            Request = payload != null ? JsonConvert.SerializeObject(payload) : null
        });
    }
}
