/*
 * Exposes an authorized HTTP DELETE endpoint that removes a set-work-hours record by id through
 * the injected service and returns the service's response as the body. Any exception is caught,
 * logged as a structured error tagged with the caller's domain and user name, and turned into a
 * bare 500 response.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers.v2
{
    [Authorize]
    [ApiController]
    [Route("api/v2/set-work-hours")]
    public class SetWorkHoursV2Controller : ControllerBase
    {
        private readonly ISetWorkHoursV2Service _setWorkHoursService;
        private readonly ILogger<AuthenticationController> _logger;
        public SetWorkHoursV2Controller(ISetWorkHoursV2Service setWorkHoursService, ILogger<AuthenticationController> logger)
        {
            _setWorkHoursService = setWorkHoursService;
            _logger = logger;
        }
        /// <summary>
        /// Matches DELETE api/v2/set-work-hours/{anQid}, binding anQid from the path segment.
        /// </summary>
        [HttpDelete("{anQid}")]
        public ActionResult<SetWorkHoursDeleteResponse> Delete(int anQid)
        {
            try
            {
                // The service result converts implicitly to ActionResult<T>, so it is sent as a
                // 200 with that body.
                return _setWorkHoursService.Delete(anQid);
            }
            catch (Exception ex)
            {
                LogError("SetWorkHoursV2.Delete", ex.Message);
                // No body is returned, so the exception message reaches only the log.
                return StatusCode(500);
            }
        }

        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut()
            {
                Action = action,
                Area = (int)AreaType.WEBSITE,
                Domain = User.Domain(),
                LogLevel = (int)LogLevel.Error,
                Message = message.Length > 1000 ? message[..1000] : message,
                Status = (int)LogStatusType.New,
                UserName = User.Username()
            });
        }
    }
}
