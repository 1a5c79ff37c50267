/*
 * Serves the v2 MFA verification endpoints, each forwarding straight to IMFAService and returning
 * its result unchanged. The user is identified from the current principal's claims through
 * UserClaimsHelper: the numeric id when fetching user data, and username plus domain when
 * requesting or validating a token, passed alongside the posted request.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.MFA;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces;

namespace LanreVex.WebApi.Controllers.v2.Security;

[SeltatixAuthorize]
[ApiController]
[Route("api/v2/mfa/verification")]
public class MfaVerificationV2Controller : ControllerBase
{
    private readonly IMFAService _mfaService;

    public MfaVerificationV2Controller(IMFAService mfaService)
    {
        _mfaService = mfaService;
    }

    [HttpGet("user-data")]
    public ActionResult<MFAUserData> GetUserData()
    {
        // No body is read; the id claim alone picks whose MFA data comes back.
        var result = _mfaService.GetMfaUserData(UserClaimsHelper.Id(User));
        return result;
    }

    [HttpPost("request-new-token")]
    public async Task<ActionResult<MFARequestTokenResult>> RequestNewToken(MFAAuthenticationTokenRequest req)
    {
        var result = await _mfaService.SendAuthToken(
            req,
            UserClaimsHelper.Username(User),
            UserClaimsHelper.Domain(User)
        );
        return result;
    }

    [HttpPost("validate-token")]
    public async Task<ActionResult<MFAValidateTokenResult>> ValidateToken(MFAAuthenticationTokenRequest req)
    {
        // Validation takes the same request type and the same claim-derived username and domain as
        // a token request, so both calls are tied to one identity.
        var result = await _mfaService.ValidateAuthToken(
            req,
            UserClaimsHelper.Username(User),
            UserClaimsHelper.Domain(User)
        );
        return result;
    }
}
