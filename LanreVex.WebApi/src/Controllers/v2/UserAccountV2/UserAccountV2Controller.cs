/*
 * Handles creating, updating and activating user accounts. Each action runs the same two gates in
 * order, the account service's access check (403 on failure) and a DTO validation specific to the
 * action (400 on failure), before delegating. Creation goes to the registration service, while
 * update and activation go to the account service.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces.v2;

namespace LanreVex.WebApi.Controllers.v2.UserAccountV2
{
    /// <summary>
    /// API controller for user services in the PA-W API.
    /// </summary>
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/user-account")]
    public class UserAccountV2Controller : ControllerBase
    {
        #region Fields

        private readonly IUserAccountRegistrationV2Service _userAccountRegistrationService;
        private readonly IUserAccountV2Service _userAccountService;

        #endregion

        #region Constructors

        public UserAccountV2Controller(IUserAccountRegistrationV2Service userAccountRegistrationService, IUserAccountV2Service userAccountService)
        {
            _userAccountRegistrationService = userAccountRegistrationService;
            _userAccountService = userAccountService;
        }

        #endregion

        #region Public actions

        /// <summary>
        /// Creates a new user.
        /// </summary>
        [HttpPost]
        public ActionResult<SeltatixResponse> Create(UserAccountCreate dto)
        {
            if (!_userAccountService.CanAccess())
            {
                return Forbid();
            }

            if (!_userAccountService.AssertCreateProperties(dto))
            {
                return BadRequest();
            }
            var createUserResult = _userAccountRegistrationService.CreateUser(dto);

            // The result is always wrapped in 200 OK; a failed creation shows only through Success
            // false and the error, and any payload the service produced is passed along.
            return Ok(new SeltatixResponse<object>(createUserResult.Success, createUserResult.Error) { Payload = createUserResult.Payload });
        }

        /// <summary>
        /// Updates a user.
        /// </summary>
        [HttpPut]
        public ActionResult<SeltatixResponse> Update(UserAccountUpdate dto)
        {
            if (!_userAccountService.CanAccess())
            {
                return Forbid();
            }

            if (!_userAccountService.AssertUpdateProperties(dto))
            {
                return BadRequest();
            }

            var result = _userAccountService.Update(dto);
            // As with creation, a failed update still returns 200 with Success false.
            return Ok(new SeltatixResponse(result.Success, result.Error));
        }

        [HttpPost("activate")]
        public ActionResult<UserActivateResultV2> Activate(UserActivateRequestDto dto)
        {
            if (!_userAccountService.CanAccess())
            {
                return Forbid();
            }

            if (!_userAccountService.AssertActivateProperties(dto))
            {
                return BadRequest();
            }
            // Only the username from the request reaches the service, and its result becomes the
            // response body directly through ActionResult's implicit conversion.
            return (_userAccountService.ActiveInactiveUser(dto.Username));
        }
        #endregion
    }
}
