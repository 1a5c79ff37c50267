using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// Every action checks the caller's rights on both "HRSIF" and "HRSIFTRVLDNEVNICE" before
    /// touching the service; a missing right on either returns 403.
    /// </summary>
    [Route("api/v2/daily-wages")]
    [ApiController]
    public class DailyWagesV2Controller : ControllerBase
    {
        private readonly IDailyWagesV2Service _dailyWagesV2Service;
        private readonly ILogger<DailyWagesV2Controller> _logger;
        private readonly IUserAuthV2Service _userAuthService;
        private readonly IMapper _mapper;

        public DailyWagesV2Controller(
            IDailyWagesV2Service dailyWagesV2Service,
            ILogger<DailyWagesV2Controller> logger,
            IUserAuthV2Service userAuthService,
            IMapper mapper)
        {
            _dailyWagesV2Service = dailyWagesV2Service;
            _logger = logger;
            _userAuthService = userAuthService;
            _mapper = mapper;
        }

        /// <summary>
        ///     Retrieves all daily waged tht are currently in the system
        /// </summary>
        /// <returns>List of the daily wages</returns>
        [HttpGet]
        [Route("get-all-daily-wages")]
        public ActionResult<List<DailyWage>> GetAllDailyWages()
        {
            // Read access requires CanRead on both codes; the write and delete actions use the
            // matching CanWrite and CanDelete pairs.
            if (!CanAccess())
                return StatusCode(StatusCodes.Status403Forbidden);

            try
            {
                // A service failure is logged and turned into an empty list with status 200, so
                // callers cannot tell an error from no data.
                return _dailyWagesV2Service.GetAllDailyWages();
            }
            catch (Exception e)
            {
                LogError("DailyWagesV2.GetAllDailyWages", e.Message);
                return new List<DailyWage>();
            }
        }

        /// <summary>
        ///     Adds a daily wage cost
        /// </summary>
        /// <param name="dailyWage">Daily wage details</param>
        /// <returns>Daily wage cost details</returns>
        [HttpPost]
        [Route("add-daily-wage")]
        public ActionResult<DailyWageDetails> AddDailyWage([FromBody] DailyWageDetails dailyWage)
        {
            if (!CanUpdate())
                return StatusCode(StatusCodes.Status403Forbidden);

            try
            {
                // The caller's claim id is passed along with each add or update. A failure is
                // logged and returns an error status.
                return _dailyWagesV2Service.AddDailyWage(dailyWage, UserClaimsHelper.Id(User));
            }
            catch (Exception e)
            {
                LogError("DailyWagesV2.AddDailyWage", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        ///     Updates the daily wage cost
        /// </summary>
        /// <param name="dailyWage">Daily wage details</param>
        /// <returns>Daily wage cost details</returns>
        [HttpPut]
        [Route("update-daily-wage")]
        public ActionResult<DailyWageDetails> UpdateDailyWage([FromBody] DailyWageDetails dailyWage)
        {
            if (!CanUpdate())
                return StatusCode(StatusCodes.Status403Forbidden);

            try
            {
                return _dailyWagesV2Service.UpdateDailyWage(dailyWage, UserClaimsHelper.Id(User));
            }
            catch (Exception e)
            {
                LogError("DailyWagesV2.UpdateDailyWage", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        ///     Adds a daily wage cost values for a specific day
        /// </summary>
        /// <param name="dailyWageValue">Daily wage value details</param>
        /// <returns>Daily wage cost values details</returns>
        [HttpPost]
        [Route("add-daily-wage-value")]
        public ActionResult<DailyWageValue> AddDailyWageValue([FromBody] DailyWageValue dailyWageValue)
        {
            if (!CanUpdate())
                return StatusCode(StatusCodes.Status403Forbidden);

            try
            {
                return _dailyWagesV2Service.AddDailyWageValue(dailyWageValue, UserClaimsHelper.Id(User));
            }
            catch (Exception e)
            {
                LogError("DailyWagesV2.AddDailyWageValue", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        ///     Updates the daily wage cost values
        /// </summary>
        /// <param name="model">Daily wage value details</param>
        /// <returns>Daily wage cost values details</returns>
        [HttpPut]
        [Route("update-daily-wage-value")]
        public ActionResult<DailyWageValue> UpdateDailyWageValue([FromBody] UpdateDailyWageValue model)
        {
            if (!CanUpdate())
                return StatusCode(StatusCodes.Status403Forbidden);

            try
            {
                return _dailyWagesV2Service.UpdateDailyWageValue(model, UserClaimsHelper.Id(User));
            }
            catch (Exception e)
            {
                LogError("DailyWagesV2.UpdateDailyWageValue", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        ///     Adds daily mileage value.
        /// </summary>
        /// <param name="mileage">Mileage with new value</param>
        /// <returns>Added mileage</returns>
        [HttpPost]
        [Route("add-mileage")]
        public ActionResult<Mileage> AddMileage([FromBody] Mileage mileage)
        {
            if (!CanUpdate())
                return StatusCode(StatusCodes.Status403Forbidden);

            try
            {
                return _dailyWagesV2Service.AddMileage(mileage, UserClaimsHelper.Id(User));
            }
            catch (Exception e)
            {
                LogError("DailyWagesV2.AddMileage", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        ///     Updates daily mileage value.
        /// </summary>
        /// <param name="model">Mileage with new value</param>
        /// <returns>Updated mileage</returns>
        [HttpPut]
        [Route("update-mileage")]
        public ActionResult<Mileage> UpdateMileage([FromBody] UpdateMileage model)
        {
            if (!CanUpdate())
                return StatusCode(StatusCodes.Status403Forbidden);

            try
            {
                return _dailyWagesV2Service.UpdateMileage(model, UserClaimsHelper.Id(User));
            }
            catch (Exception e)
            {
                LogError("DailyWagesV2.UpdateMileage", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        ///     Retrieves a daily wage with available daily wage leaves that are allowed
        /// </summary>
        /// <param name="dailyWageCode">Daily wage code</param>
        /// <returns>Daily wage detail object</returns>
        [HttpGet("{dailyWageCode}")]
        public ActionResult<DailyWageDetails> GetDailyWageByCode(string dailyWageCode)
        {
            if (!CanAccess())
                return StatusCode(StatusCodes.Status403Forbidden);

            // Unlike the list and write actions, this has no try/catch, so service exceptions
            // reach the framework's error handling.
            return _dailyWagesV2Service.GetDailyWageByCode(dailyWageCode);
        }

        /// <summary>
        ///     Deletes a daily wage
        /// </summary>
        /// <param name="dailyWageCode">Daily wage code</param>
        /// <returns>Daily wage info</returns>
        [HttpDelete("{dailyWageCode}")]
        public ActionResult<DailyWage> DeleteDailyWage(string dailyWageCode)
        {
            if (!CanDelete())
                return StatusCode(StatusCodes.Status403Forbidden);

            // Also has no try/catch; any service exception propagates.
            return _dailyWagesV2Service.DeleteDailyWage(dailyWageCode);
        }

        /// <summary>
        ///     Deletes a daily wage value
        /// </summary>
        /// <param name="model">Delete daily wage value model</param>
        /// <returns>Daily wage value</returns>
        [HttpPost]
        [Route("delete-daily-wage-value")]
        public ActionResult<DailyWageValue> DeleteDailyWageValue([FromBody] DeleteDailyWageValue model)
        {
            if (!CanDelete())
                return StatusCode(StatusCodes.Status403Forbidden);

            // The allowance and date from the body together select the value to delete.
            return _dailyWagesV2Service.DeleteDailyWageValue(model.DailyAllow, model.Date);
        }

        /// <summary>
        ///     Retrieves the list of daily mileage values
        /// </summary>
        /// <returns>The list of mileages</returns>
        [HttpGet]
        [Route("get-mileage")]
        public ActionResult<List<Mileage>> GetMileage()
        {
            if (!CanAccess())
                return StatusCode(StatusCodes.Status403Forbidden);

            return _dailyWagesV2Service.GetMileage();
        }

        /// <summary>
        ///     Deletes the daily mileage value
        /// </summary>
        /// <param name="model">Delete mileage model</param>
        /// <returns>Daily mileage</returns>
        [HttpPost]
        [Route("delete-mileage")]
        public ActionResult<Mileage> DeleteMileage([FromBody] DeleteMileage model)
        {
            if (!CanDelete())
                return StatusCode(StatusCodes.Status403Forbidden);

            // Mileage rows are identified by date alone.
            return _dailyWagesV2Service.DeleteMileage(model.Date);
        }

        /// <summary>
        /// Only the exception message is logged, not the stack trace; the user and domain come from
        /// the current request's claims.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Message = message,
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });
        }

        private bool CanAccess()
        {
            return _userAuthService.CanRead("HRSIF") && _userAuthService.CanRead("HRSIFTRVLDNEVNICE");
        }

        private bool CanUpdate()
        {
            return _userAuthService.CanWrite("HRSIF") && _userAuthService.CanWrite("HRSIFTRVLDNEVNICE");
        }

        private bool CanDelete()
        {
            return _userAuthService.CanDelete("HRSIF") && _userAuthService.CanDelete("HRSIFTRVLDNEVNICE");
        }
    }
}
