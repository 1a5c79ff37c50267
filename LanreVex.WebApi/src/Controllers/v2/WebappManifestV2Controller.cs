using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Enums;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Helpers.WebappManifestHelperV2;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Security.AuthSession;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Enums;

namespace LanreVex.WebApi.Controllers.v2;

[Route("api/v2/webapp-manifest")]
public class WebappManifestV2Controller : ControllerBase
{
    private readonly IUserAuthV2Service _userAuthService;
    private readonly IAuthSessionService _authSessionService;
    private readonly IUserAuthCache _userAuthCache;

    public WebappManifestV2Controller(
        IUserAuthV2Service userAuthService,
        IAuthSessionService authSessionService,
        IUserAuthCache userAuthCache)
    {
        _userAuthService = userAuthService;
        _authSessionService = authSessionService;
        _userAuthCache = userAuthCache;
    }

    [HttpGet]
    public ActionResult Manifest()
    {
        // Without a session for the refresh token, the Silver licence manifest is served, so this
        // endpoint always answers with some manifest.
        var authSession = _authSessionService.GetAuthSessionForRefreshToken();
        if (authSession == null)
        {
            return Ok(WebappManifestHelper.ToManifest(WebappManifestLicenceHelper.GetManifestConfig(WebApiDomain.Enums.LicenceTypes.LicenceType.Silver)));
        }

        // A session whose cached auth entry is missing gets the same Silver fallback.
        var auth = _userAuthCache.Get(authSession.AuthCacheKey);
        if (auth == null)
        {
            return Ok(WebappManifestHelper.ToManifest(WebappManifestLicenceHelper.GetManifestConfig(WebApiDomain.Enums.LicenceTypes.LicenceType.Silver)));
        }

        // Granted granules take precedence, and the licence type decides only when they yield no
        // config.
        var config = WebappManifestGranulesHelper.GetManifestConfig(auth.Granules);
        config ??= WebappManifestLicenceHelper.GetManifestConfig(LicenceHelper.GetTypeForId(auth.Licence));

        return Ok(WebappManifestHelper.ToManifest(config));
    }
}
