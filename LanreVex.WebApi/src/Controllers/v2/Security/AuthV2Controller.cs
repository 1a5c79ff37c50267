/*
 * Exposes the v2 authentication endpoints: session refresh, login, password reset and change,
 * password rules, logout, keep-alive and domain lookup. Each action hands its work to an injected
 * service and returns the result, so the controller only shapes responses. Session state sits
 * behind IAuthSessionService: Refresh validates it, and both logout actions and a failed refresh
 * end it. Login, reset, change and domain lookup allow anonymous callers, because they come before
 * a session exists. Logout and Heartbeat require SeltatixAuthorize.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApi.Controllers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Security.AuthSession;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;

namespace LanreVex.WebApi.Controllers.v2.Security;

[Route("api/v2/auth")]
[ApiController]
public class AuthV2Controller : ControllerBase
{
    private readonly IAuthSessionService _authSessionService;
    private readonly IAuthLoginV2Service _authLoginService;
    private readonly IResetPasswordV2Service _resetPasswordService;
    private readonly IUserAccountSecurityV2Service _userAccountSecurityService;
    private readonly IUserDomainContextV2Service _userDomainContextService;

    public AuthV2Controller(IAuthSessionService authSessionService, IAuthLoginV2Service authLoginService
        , IResetPasswordV2Service resetPasswordService, IUserAccountSecurityV2Service userAccountSecurityService
        , IUserDomainContextV2Service domainContextService)
    {
        _authSessionService = authSessionService;
        _authLoginService = authLoginService;
        _resetPasswordService = resetPasswordService;
        _userAccountSecurityService = userAccountSecurityService;
        _userDomainContextService = domainContextService;
    }

    /// <summary>
    /// Refresh token
    /// </summary>
    [AllowAnonymous]
    [HttpGet("refresh")]
    public ActionResult Refresh()
    {
        // Validate returns three things as a tuple: the token the caller presented, a validity
        // flag and the current session.
        var (token, valid, session) = _authSessionService.Validate();
        if (valid)
        {
            // When the session's access token still equals the presented one, the caller gets a
            // bare 200. When it differs, the newer token is sent back so the client can replace
            // its copy.
            if (session.AccessToken == token)
                return Ok();
            return Ok(new { session.AccessToken });
        }
            
        // An invalid session is killed before the 401, so a failed refresh also clears any session
        // left behind.
        _authSessionService.KillSession();
        return Unauthorized();
    }

    /// <summary>
    /// Login (Returns a new access token)
    /// </summary>
    [AllowAnonymous]
    [HttpPost("login")]
    public async Task<ActionResult> Login(AuthLoginRequestV2 dto)
    {
        AuthLoginResultV2 result = await _authLoginService.Login(dto);
        return Ok(result);
    }

    /// <summary>
    /// Forgot (New password)
    /// </summary>
    [AllowAnonymous]
    [HttpPost("reset-password")]
    public ActionResult ResetPassword(ForgotPasswordRequest dto)
    {
        var response = _resetPasswordService.ResetPassword(dto);
        // The response repeats the service's status and message. It adds a masked email only when
        // the request carried one, and null or empty input gives null.
        return Ok(new { response.Status, response.Message, email = string.IsNullOrEmpty(dto.Email) 
            ? null : Helpers.ContactHelper.MaskEmail(dto.Email, 7, 4, '*') });
    }

    /// <summary>
    /// Change Password for Login
    /// </summary>
    [AllowAnonymous]
    [HttpPost("change-password")]
    public async Task<ActionResult> ChangePassword(UserAccountChangePasswordRequest dto)
    {
        UserAccountActionResult result = await _userAccountSecurityService.ChangePassword(dto);
        return Ok(result);
    }

    /// <summary>
    /// Get password params of a specific user.
    /// </summary>
    [AllowAnonymous]
    [HttpPost("password-params")]
    public ActionResult PasswordParams(AuthLoginCredentialsV2 dto)
    {
        var result = _userAccountSecurityService.GetPasswordParams();
        return Ok(result);
    }

    /// <summary>
    /// Logout (Removes the token)
    /// </summary>
    [SeltatixAuthorize]
    [HttpPost("logout")]
    public ActionResult Logout()
    {
        // This is the same KillSession call that Refresh makes when validation fails.
        _authSessionService.KillSession();
        return Ok();
    }

    /// <summary>
    /// Logout (Removes the token and redirect to login)
    /// </summary>
    [HttpGet("logout")]
    public ActionResult LogoutRedirect()
    {
        _authSessionService.KillSession();
        // LocalRedirect accepts only app-local URLs, so after the session ends the browser stays
        // within this site's UI path.
        return LocalRedirect("~/seltatix-ui?c=k");
    }

    /// <summary>
    /// Heartbeat (Keep-Alive)
    /// </summary>
    [SeltatixAuthorize]
    [HttpPost("heartbeat")]
    public ActionResult Heartbeat()
    {
        // Nothing runs here. Whether the caller gets 200 depends only on the SeltatixAuthorize check.
        return Ok();
    }

    /// <summary>
    /// Get available user domains
    /// </summary>
    [AllowAnonymous]
    [HttpPost("available-user-domains")]
    public async Task<ActionResult> GetAvailableUserDomains(AuthLoginDomainsCredentialsV2 dto)
    {
        // The domain list comes entirely from the service; the action only wraps it in a 200.
        var result = await _userDomainContextService.GetAvailableDomains();
        return Ok(result);
    }
}
