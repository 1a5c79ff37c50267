/*
 * Returns an encryption parameter string from the service for a username and domain pair, each
 * trimmed before the call. The POST endpoint takes both values from the request body and can be
 * called without authentication. The GET endpoint requires an authenticated caller and reads both
 * values from that caller's claims.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/v1/enc-param")]
    public class EncParamController(IEncParamService encParamService) : ControllerBase
    {
        private readonly IEncParamService _encParamService = encParamService;

        [HttpPost]
        [Route("get-enc-parameter-auth")]
        [AllowAnonymous]
        public ActionResult<string> GetEncParameterAuth(AuthenticationRequest req)
        {
            string username = req.Username;
            string domain = req.Domain;

            return _encParamService.GetEncParameter(username.Trim(), domain.Trim());
        }

        [HttpGet]
        [Route("get-enc-parameter")]
        public ActionResult<string> GetEncParameter()
        {
            // Username and domain come from the caller's claims, so this endpoint can only return
            // the parameter for the caller's own account.
            string username = UserClaimsHelper.Username(User);
            string domain = UserClaimsHelper.Domain(User);

            return _encParamService.GetEncParameter(username.Trim(), domain.Trim());
        }

    }
}
