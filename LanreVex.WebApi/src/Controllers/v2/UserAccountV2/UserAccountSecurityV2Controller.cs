/*
 * Exposes account security endpoints for changing a password, reading and updating authorization
 * sections, refreshing licences and granules, and validating usernames and passwords. Every action
 * first asks the user account service whether the caller may access user accounts and returns 403
 * otherwise; further validation and the work itself are delegated to the security, granule and
 * licence services. The password, authorization update and validation actions wrap the service's
 * success flag and error in a SeltatixResponse.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces.v2;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers.v2.UserAccountV2
{
    /// <summary>
    /// API controller for user account security services V2.
    /// </summary>
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/user-account/security")]
    public class UserAccountSecurityV2Controller : ControllerBase
    {
        #region Fields

        private readonly IGranuleV2Service _granuleService;
        private readonly ILicenceV2Service _licenceService;
        private readonly IUserAccountV2Service _userService;
        private readonly IUserAccountSecurityV2Service _userSecurityService;
        #endregion

        #region Constructors

        public UserAccountSecurityV2Controller(IGranuleV2Service granuleService, ILicenceV2Service licenceService, IUserAccountV2Service userService, IUserAccountSecurityV2Service userSecurityService)
        {
            _granuleService = granuleService;
            _licenceService = licenceService;
            _userService = userService;
            _userSecurityService = userSecurityService;
        }

        #endregion

        #region Public actions

        /// <summary>
        /// Updates the password.
        /// </summary>
        [HttpPut("password")]
        public async Task<ActionResult<SeltatixResponse>> UpdatePassword(UserAccountPasswordUpdate dto)
        {
            // Access is checked before the DTO is validated, so an unauthorized caller gets 403
            // even with a malformed request.
            if (!_userService.CanAccess())
            {
                return Forbid();
            }

            if (!_userService.AssertPasswordUpdateProperties(dto))
            {
                return BadRequest();
            }

            // The response carries the service's success flag and error, so a failed update still
            // returns 200 with Success false rather than an error status.
            var userActionResult = await _userSecurityService.UpdatePassword(dto);
            return new SeltatixResponse(userActionResult.Success, userActionResult.Error);
        }

        /// <summary>
        /// Gets an authorization section data.
        /// </summary>
        [HttpGet("authorizations")]
        public ActionResult AuthorizationsList(int id)
        {
            if (!_userService.CanAccess())
            {
                return Forbid();
            }

            return Ok(_userSecurityService.GetAuthorizationsList(id));
        }

        /// <summary>
        /// Updates an authorization section.
        /// </summary>
        [HttpPut("authorization")]
        public ActionResult<SeltatixResponse> UpdateAuthorization(UserAccountAuthorizationsUpdate dto)
        {
            if (!_userService.CanAccess())
            {
                return Forbid();
            }

            var userActionResult = _userSecurityService.UpdateAuthorization(dto);

            // Only this one error string is turned into 403; any other failure comes back as a 200
            // response with Success false and the error text.
            if (!userActionResult.Success && userActionResult.Error == "ActionInsufficientPrivilegesError")
            {
                return Forbid();
            }

            return new SeltatixResponse(userActionResult.Success, userActionResult.Error);
        }

        /// <summary>
        /// Refreshes licences and granules.
        /// </summary>
        [HttpPut("refresh-licences-granules")]
        public async Task<ActionResult> RefreshLicencesAndGranules()
        {
            if (!_userService.CanAccess())
            {
                return Forbid();
            }

            // The two refreshes are awaited in sequence, so the licence refresh starts only after
            // the granule update finishes, and an exception from the granule update skips the
            // licence refresh.
            await _granuleService.Update(true);
            await _licenceService.Refresh();
            return Ok();
        }

        [HttpPost("validate-username")]
        public ActionResult<SeltatixResponse> ValidateUsername(UserAccountValidateUsername dto)
        {
            if (!_userService.CanAccess())
            {
                return Forbid();
            }

            var result = _userSecurityService.VerifyUsername(dto.Username);
            return new SeltatixResponse(result.Valid, result.Error);
        }

        [HttpPost("validate-password")]
        public ActionResult<SeltatixResponse<UserAccountPasswordVerificationResult>> ValidatePassword(UserAccountValidatePassword dto)
        {
            if (!_userService.CanAccess())
            {
                return Forbid();
            }

            var result = _userSecurityService.VerifyPassword(dto.Password);
            // Unlike username validation, the whole verification result is returned as the
            // payload, so the client receives its detail even when the password is invalid; only
            // Valid is passed to the response constructor.
            return new SeltatixResponse<UserAccountPasswordVerificationResult>(result.Valid) { Payload = result };
        }
        #endregion
    }
}
