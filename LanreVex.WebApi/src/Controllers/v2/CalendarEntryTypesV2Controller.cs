/*
 * Exposes calendar entry types, entry-type groups, salary entry types and holidays under
 * api/v2/calendar-entry-types, passing each request to ICalendarEntryTypesV2Service. For the group
 * add, update and delete actions, the controller calls IUnitOfWork.Save after the service returns.
 * Every action runs inside a try/catch and logs failures through the private LogError helper. A
 * failure becomes a 400 carrying an empty or default payload, or a bare 500. Writes and imports
 * receive the caller's user id taken from claims, and the session cache is used only to build API
 * data for the holiday codebook fetch.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;

namespace LanreVex.WebApi.Controllers.v2
{
    [SeltatixAuthorize]
    [Route("api/v2/calendar-entry-types")]
    public class CalendarEntryTypesV2Controller : PantheonController
    {
        /// <summary>
        /// These four dependencies are set once by constructor injection and are never reassigned;
        /// _sessionCache is read only by GetImportHolidays.
        /// </summary>
        private readonly ICalendarEntryTypesV2Service _calendarEntryTypesV2Service;
        private readonly ILogger<CalendarEntryTypesV2Controller> _logger;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ISessionCache _sessionCache;
        public CalendarEntryTypesV2Controller(ICalendarEntryTypesV2Service calendarEntryTypesV2Service, ILogger<CalendarEntryTypesV2Controller> logger, IUnitOfWork unitOfWork, ISessionCache sessionCache)
        {
            _calendarEntryTypesV2Service = calendarEntryTypesV2Service;
            _logger = logger;
            _unitOfWork = unitOfWork;
            _sessionCache = sessionCache;
        }

        /// <summary>
        /// acSetOf is a simple parameter with no binding attribute, so it binds from the query
        /// string, for example ?acSetOf=X, and is passed through unchanged, including null when
        /// omitted.
        /// </summary>
        [HttpGet]
        public ActionResult<IEnumerable<LanreVex.WebApi.Contracts.CalendarEntryType>> GetEntryTypeModels(string acSetOf)
        {
            try
            {
                return Ok(_calendarEntryTypesV2Service.GetEntryTypeModels(acSetOf));
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.GetEntryTypeModels", ex.Message);
                // A failure still returns a JSON empty array, but with status 400; the exception
                // text goes only to the log, never to the client.
                return BadRequest(new List<LanreVex.WebApi.Contracts.CalendarEntryType>());
            }
        }

        [HttpGet("filtered")]
        public ActionResult<IEnumerable<LanreVex.WebApi.Contracts.CalendarEntryType>> GetEntryTypeModelsFiltered([FromQuery] CalendarEntryTypeFilterRequest request)
        {
            try
            {
                return Ok(_calendarEntryTypesV2Service.GetEntryTypeModelsFiltered(request));
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.GetEntryTypeModelsFiltered", ex.Message);
                return BadRequest(new List<LanreVex.WebApi.Contracts.CalendarEntryType>());
            }
        }

        /// <summary>
        /// If the query omits group, "W" is used.
        /// </summary>
        [HttpGet("groups")]
        public ActionResult<IEnumerable<CalendarEntryTypeGroupDto>> GetEntryTypeGroupsByGroup([FromQuery] string group = "W")
        {
            try
            {
                return Ok(_calendarEntryTypesV2Service.GetEntryTypeGroupsByGroup(group));
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.GetEntryTypeGroupsByGroup", ex.Message);
                return BadRequest(new List<CalendarEntryTypeGroupDto>());
            }
        }

        /// <summary>
        /// If acEtStart is omitted, null reaches the service, and any filtering on it is decided
        /// there.
        /// </summary>
        [HttpGet("salary-entry-types")]
        public ActionResult<IEnumerable<SalaryEntryTypeDto>> GetSalaryEntryTypesFiltered([FromQuery] string acEtStart = null)
        {
            try
            {
                return Ok(_calendarEntryTypesV2Service.GetSalaryEntryTypesFiltered(acEtStart));
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.GetSalaryEntryTypesFiltered", ex.Message);
                return BadRequest(new List<SalaryEntryTypeDto>());
            }
        }

        [HttpPost("groups")]
        public ActionResult<CalendarEntryTypeGroupAddResponse> AddEntryTypeGroup([FromBody] CalendarEntryTypeGroupAddRequest request)
        {
            try
            {
                // This is checked before the service is called, so an invalid body never reaches
                // the service or Save.
                if (request == null ||
                    string.IsNullOrEmpty(request.AcEntryType) || string.IsNullOrEmpty(request.AcGroup))
                {
                    return BadRequest(new CalendarEntryTypeGroupAddResponse());
                }

                var result = _calendarEntryTypesV2Service.AddEntryTypeGroup(request, UserClaimsHelper.Id(User));
                // The service result is sent only after Save succeeds; if Save throws, the catch
                // returns a 400 with an empty response instead of result.
                _unitOfWork.Save();
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.AddEntryTypeGroup", ex.Message);
                return BadRequest(new CalendarEntryTypeGroupAddResponse());
            }
        }

        [HttpPut("groups")]
        public ActionResult<CalendarEntryTypeGroupUpdateResponse> UpdateEntryTypeGroup([FromBody] CalendarEntryTypeGroupUpdateRequest request)
        {
            try
            {
                // Only AnQId and NewAcEntryType are checked here; for example, AnQId = 0 or an
                // empty NewAcEntryType returns Success = false without calling the service.
                if (request == null ||
                    request.AnQId <= 0 ||
                    string.IsNullOrEmpty(request.NewAcEntryType))
                {
                    return BadRequest(new CalendarEntryTypeGroupUpdateResponse { Success = false });
                }

                var result = _calendarEntryTypesV2Service.UpdateEntryTypeGroup(request, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.UpdateEntryTypeGroup", ex.Message);
                return BadRequest(new CalendarEntryTypeGroupUpdateResponse { Success = false });
            }
        }

        [HttpDelete("groups/{anQId}")]
        public ActionResult<bool> DeleteEntryTypeGroup(int anQId)
        {
            try
            {
                // Zero and negative ids are refused before the service or Save runs.
                if (anQId <= 0)
                {
                    return BadRequest(false);
                }

                var result = _calendarEntryTypesV2Service.DeleteEntryTypeGroup(anQId);
                _unitOfWork.Save();
                // The service's bool is returned with status 200 whether it is true or false, so
                // callers must read the body.
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.DeleteEntryTypeGroup", ex.Message);
                return BadRequest(false);
            }
        }

        [HttpGet("holidays/entry-type-k-lookup")]
        public ActionResult<IEnumerable<CalendarEntryTypeKLookupItem>> GetCalendarEntryTypeKLookup()
        {
            try
            {
                return Ok(_calendarEntryTypesV2Service.GetCalendarEntryTypeKLookup());
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.GetCalendarEntryTypeKLookup", ex.Message);
                return BadRequest(new List<CalendarEntryTypeKLookupItem>());
            }
        }

        [HttpGet("holidays")]
        public ActionResult<IEnumerable<HolidayListItem>> GetHolidays([FromQuery] HolidaysFilterRequest request)
        {
            try
            {
                // A null filter is replaced with a default-constructed HolidaysFilterRequest, so
                // the service never receives null from this action.
                var result = _calendarEntryTypesV2Service.GetHolidays(request ?? new HolidaysFilterRequest());
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.GetHolidays", ex.Message);
                return BadRequest(new List<HolidayListItem>());
            }
        }

        [HttpDelete("holidays/{id}")]
        public IActionResult DeleteHoliday(int id)
        {
            try
            {
                // Any id, including zero or a negative value, is passed straight to the service;
                // success yields 204 with no body.
                _calendarEntryTypesV2Service.DeleteHoliday(id);
                return NoContent();
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.DeleteHoliday", ex.Message);
                // Failures here return a bare 500 with no body, unlike the read actions, which
                // return 400.
                return StatusCode(500);
            }
        }

        [HttpGet("holidays/filter-metadata")]
        public ActionResult<HolidaysFilterMetadataResponse> GetHolidaysFilterMetadata([FromQuery] string? country)
        {
            try
            {
                var result = _calendarEntryTypesV2Service.GetHolidaysFilterMetadata(country);
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.GetHolidaysFilterMetadata", ex.Message);
                // The fallback sets both Show flags to false and gives empty, non-null lists, so a
                // client can still read the shape and display no filters.
                return BadRequest(new HolidaysFilterMetadataResponse { ShowLegislation = false, ShowReligion = false, Legislations = new List<FilterValueLabelItem>(), Religions = new List<FilterValueLabelItem>() });
            }
        }

        [HttpGet("holidays/codebook")]
        public async Task<ActionResult<List<ImportHolidayData>>> GetImportHolidays([FromQuery] ImportHolidaysCodebookRequest request)
        {
            try
            {
                // With a null request, the year, locale, legislation and religion come from the
                // defaults of ImportHolidaysCodebookRequest.
                var req = request ?? new ImportHolidaysCodebookRequest();
                // The API data is built from the user's claims together with the session cache,
                // and the user id is sent alongside it.
                var result = await _calendarEntryTypesV2Service.GetImportHolidays(
                    req.Year,
                    req.Locale,
                    req.Legislation,
                    req.Religion,
                    UserClaimsHelper.WFApiData(User, _sessionCache),
                    UserClaimsHelper.Id(User));
                // A null service result is sent as an empty list, so a successful call always
                // returns a JSON array.
                return Ok(result ?? new List<ImportHolidayData>());
            }
            catch (InvalidOperationException ex)
            {
                LogError("CalendarEntryTypesV2.GetImportHolidays", ex.Message);
                // errorCode is the text before the first colon; for example, "CODE_X: no data"
                // gives "CODE_X", and a message without a colon is used whole. innerException is
                // null when no inner exception is present. This catch must stay above the general
                // Exception catch, or it would never be reached.
                return BadRequest(new { error = ex.Message, errorCode = ex.Message.Split(':')[0], innerException = ex.InnerException?.Message });
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.GetImportHolidays", ex.Message);
                // Unlike the other endpoints, this response carries an error object, without any
                // exception details.
                return BadRequest(new { error = "An unexpected error occurred." });
            }
        }

        [HttpPost("holidays/codebook/check-conflicts")]
        public IActionResult CheckHolidayConflicts([FromBody] ImportHolidaysRequest request)
        {
            try
            {
                // The conflict result is returned as the service produced it; the request body is
                // not validated here.
                var conflicts = _calendarEntryTypesV2Service.GetHolidayConflicts(request, UserClaimsHelper.Id(User));
                return Ok(conflicts);
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.CheckHolidayConflicts", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPost("holidays/codebook")]
        public async Task<IActionResult> ImportHolidays([FromBody] ImportHolidaysRequest request)
        {
            try
            {
                var result = await _calendarEntryTypesV2Service.ImportHolidays(request, UserClaimsHelper.Id(User));
                // A false result from the import gives a 400 with no body, and true gives 204.
                if (!result)
                {
                    return BadRequest();
                }
                return NoContent();
            }
            catch (Exception ex)
            {
                LogError("CalendarEntryTypesV2.ImportHolidays", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Every action reports failures through this helper. It writes a LogModelOut holding the
        /// action name and the exception message only, with the stack trace left out. Area,
        /// LogLevel and Status are fixed, and the domain and username are read from the current
        /// user's claims.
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
    }
}
