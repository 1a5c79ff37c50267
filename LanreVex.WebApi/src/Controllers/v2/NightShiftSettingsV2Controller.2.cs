/*
 * Exposes HTTP endpoints under api/v2/night-shift-settings for reading and changing night shift
 * settings and the list of selected work shifts. Each action hands its work to
 * INightShiftSettingsV2Service. The write actions pass the caller's id from
 * UserClaimsHelper.Id(User) and then call _unitOfWork.Save(), so Save is skipped whenever the
 * service throws. Every exception is caught and logged through LogError with its message only. The
 * caller then gets a 400 whose body matches the success type but is empty or false.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;

namespace LanreVex.WebApi.Controllers.v2
{
    [SeltatixAuthorize]
    [Route("api/v2/night-shift-settings")]
    public class NightShiftSettingsV2Controller : PantheonController
    {
        private readonly INightShiftSettingsV2Service _nightShiftSettingsService;
        private readonly ILogger<NightShiftSettingsV2Controller> _logger;
        /// <summary>
        /// Only the four write actions use this. They call Save once, after the service call
        /// returns.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public NightShiftSettingsV2Controller(
            INightShiftSettingsV2Service nightShiftSettingsService,
            ILogger<NightShiftSettingsV2Controller> logger,
            IUnitOfWork unitOfWork)
        {
            _nightShiftSettingsService = nightShiftSettingsService;
            _logger = logger;
            _unitOfWork = unitOfWork;
        }

        [HttpGet]
        public ActionResult<NightShiftSettingsDto> GetSettings()
        {
            try
            {
                return Ok(_nightShiftSettingsService.GetSettings());
            }
            catch (Exception ex)
            {
                LogError("NightShiftSettings.GetSettings", ex.Message);
                // On failure the body is still a NightShiftSettingsDto, but an empty one, so the
                // response keeps the declared type.
                return BadRequest(new NightShiftSettingsDto());
            }
        }

        [HttpGet("work-shifts")]
        public ActionResult<IEnumerable<NightShiftWorkShiftDto>> GetSelectedWorkShifts()
        {
            try
            {
                return Ok(_nightShiftSettingsService.GetSelectedWorkShifts());
            }
            catch (Exception ex)
            {
                LogError("NightShiftSettings.GetSelectedWorkShifts", ex.Message);
                // Errors return an empty list rather than null, so the 400 body keeps the shape of
                // a normal result.
                return BadRequest(new List<NightShiftWorkShiftDto>());
            }
        }

        [HttpPost("work-shifts")]
        public ActionResult<bool> AddWorkShift([FromBody] NightShiftWorkShiftAddRequest request)
        {
            try
            {
                // A null body or an empty code is rejected before the service or Save runs. A
                // whitespace-only code such as " " passes, because IsNullOrEmpty does not trim.
                if (request == null || string.IsNullOrEmpty(request.AcWorkShift))
                {
                    return BadRequest(false);
                }

                var success = _nightShiftSettingsService.AddWorkShift(request.AcWorkShift, UserClaimsHelper.Id(User));
                // Save runs even when the service returns false. The false result then goes back
                // as 200 OK with body false, not as a 400.
                _unitOfWork.Save();
                return Ok(success);
            }
            catch (Exception ex)
            {
                LogError("NightShiftSettings.AddWorkShift", ex.Message);
                return BadRequest(false);
            }
        }

        [HttpPut("work-shifts")]
        public ActionResult<bool> UpdateWorkShift([FromBody] NightShiftWorkShiftUpdateRequest request)
        {
            try
            {
                // Both codes are required. Equal old and new values are not rejected here and go
                // on to the service.
                if (request == null || string.IsNullOrEmpty(request.OldAcWorkShift) || string.IsNullOrEmpty(request.NewAcWorkShift))
                {
                    return BadRequest(false);
                }

                var success = _nightShiftSettingsService.UpdateWorkShift(
                    request.OldAcWorkShift,
                    request.NewAcWorkShift,
                    UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return Ok(success);
            }
            catch (Exception ex)
            {
                LogError("NightShiftSettings.UpdateWorkShift", ex.Message);
                return BadRequest(false);
            }
        }

        [HttpDelete("work-shifts/{acWorkShift}")]
        public ActionResult<bool> DeleteWorkShift(string acWorkShift)
        {
            try
            {
                // acWorkShift comes from the route segment. An empty value sent by a caller gets
                // 400 with false.
                if (string.IsNullOrEmpty(acWorkShift))
                {
                    return BadRequest(false);
                }

                var success = _nightShiftSettingsService.DeleteWorkShift(acWorkShift, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return Ok(success);
            }
            catch (Exception ex)
            {
                LogError("NightShiftSettings.DeleteWorkShift", ex.Message);
                return BadRequest(false);
            }
        }

        [HttpPut]
        public ActionResult<bool> UpdateSettings([FromBody] NightShiftSettingsUpdateRequest request)
        {
            try
            {
                // Only null is checked here. Validation of the request's fields is left to
                // UpdateSettings in the service.
                if (request == null)
                {
                    return BadRequest(false);
                }

                var success = _nightShiftSettingsService.UpdateSettings(request, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return Ok(success);
            }
            catch (Exception ex)
            {
                LogError("NightShiftSettings.UpdateSettings", ex.Message);
                return BadRequest(false);
            }
        }

        /// <summary>
        /// Builds one LogModelOut for every caught exception. Domain and UserName are read from the
        /// current user's claims, and only the exception message is kept, not its stack trace.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)LogArea.WebApi,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = message,
                Status = (int)LogStatus.Error,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }
}
