/*
 * Handles multi-factor verification in two forms. The anonymous endpoints are used during login
 * and take the user and domain from the request body. The endpoints under auth/ require
 * SeltatixAuthorize and take them from the caller's claims. Both forms call the same IMFAService
 * methods: SendAuthToken issues a code and ValidateAuthToken checks it. GetUserData looks up the
 * logged-in user's MFA data by the id claim.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts.MFA;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Controllers;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces;

namespace LanreVex.WebApi.Controllers.v2.Security;

[ApiController]
[Route("api/v2/mfa/verification")]
public class MfaVerificationV2Controller : ControllerBase
{
    private readonly IMFAService _mfaService;

    public MfaVerificationV2Controller(IMFAService mfaService)
    {
        _mfaService = mfaService;
    }

    /// <summary>
    /// Get logged user MFA data.
    /// Used to get "verification" methods.
    /// </summary>
    [HttpGet("user-data")]
    [SeltatixAuthorize]
    public ActionResult<MFAUserData> GetUserData()
    {
        return _mfaService.GetMfaUserData(UserClaimsHelper.Id(User));
    }

    /// <summary>
    /// Request new token.
    /// </summary>
    [HttpPost("request-new-token")]
    [AllowAnonymous]
    public async Task<ActionResult<MFARequestTokenResult>> RequestNewToken(MfaV2SendTokenRequest req)
    {
        // The request's username and password are handed to the helper with the HttpContext before
        // the service call, so whatever it records there is already in place when SendAuthToken
        // runs.
        AuthLoginV2Helper.UpdateRequestCredentials(HttpContext, req.Username, req.Password);

        // Only the recipient is copied into the send request. The username and domain go as
        // separate arguments.
        MFARequestTokenResult res = await _mfaService.SendAuthToken(new MfaV2SendToken
        {
            Recipient = req.Recipient
        }, req.Username, req.Domain);

        return res;
    }

    /// <summary>
    /// Validate received MFA token.
    /// </summary>
    [HttpPost("validate-token")]
    [AllowAnonymous]
    public async Task<ActionResult<MFAValidateTokenResult>> ValidateToken(MfaV2ValidateTokenRequest req)
    {
        // Recipient and token are copied from the body, and the body also supplies the identity,
        // because no session exists yet.
        MFAValidateTokenResult res = await _mfaService.ValidateAuthToken(new MfaV2ValidateToken
        {
            Recipient = req.Recipient,
            Token = req.Token,
        }, req.Username, req.Domain);

        return res;
    }

    /// <summary>
    /// Request new token (for session validation).
    /// </summary>
    [HttpPost("auth/request-new-token")]
    [SeltatixAuthorize]
    public async Task<ActionResult<MFARequestTokenResult>> RequestNewTokenAuth(MfaV2SendToken req)
    {
        // The body passes straight through, and the user and domain come from the authenticated
        // claims rather than the request, unlike RequestNewToken.
        MFARequestTokenResult res = await _mfaService.SendAuthToken(req, UserClaimsHelper.Username(User), UserClaimsHelper.Domain(User));

        return res;
    }

    /// <summary>
    /// Validate received MFA token (for session validation).
    /// </summary>
    [HttpPost("auth/validate-token")]
    [SeltatixAuthorize]
    public async Task<ActionResult<MFAValidateTokenResult>> ValidateTokenAuth(MfaV2ValidateToken req)
    {
        MFAValidateTokenResult res = await _mfaService.ValidateAuthToken(req, UserClaimsHelper.Username(User), UserClaimsHelper.Domain(User));

        return res;
    }
}
