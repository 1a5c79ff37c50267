/*
 * Connects HTTP callers to IForeignersService for foreign-worker records, their history items and
 * notes, and the work-permit lookup lists, with one service call per action. Each call is wrapped
 * in a try/catch that hands only the exception message to LogError. LogError adds the caller's
 * domain and user name from claims before writing a structured entry.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// All actions need an authenticated user, and their failures are reported as null or NotOk
    /// bodies instead of HTTP error codes, except GetForeignersByWorker and SaveForeignerHistoryNote,
    /// which return 500.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class ForeignersController : ControllerBase
    {
        private readonly IForeignersService _foreignersService;
        private readonly ILogger<AuthenticationController> _logger;
        public ForeignersController(IForeignersService foreignersService, ILogger<AuthenticationController> logger)
        {
            _foreignersService = foreignersService;
            _logger = logger;
        }

        [HttpGet("get-by-worker")]
        public ActionResult<ForeignerData> GetForeignersByWorker(string id)
        {
            try
            {
                // A successful result is sent as the body through the implicit conversion to
                // ActionResult.
                return _foreignersService.GetByWorker(id);
            }
            catch (Exception ex)
            {
                LogError("Foreigners.GetForeignersByWorker", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPost]
        public StatusResponse SaveForeignerData([FromBody] Foreigner foreigner)
        {
            try
            {
                // The caller's id from claims goes to the service together with the posted record.
                return _foreignersService.SaveForeignerData(foreigner, UserClaimsHelper.Id(User));
            }
            catch (Exception ex)
            {
                LogError("Foreigners.SaveForeignerData", ex.Message);
                return StatusResponse.NotOk();
            }
        }

        [HttpDelete("delete-history-item/{qId}")]
        public StatusResponse DeleteForeignerHistoryItem(int qId)
        {
            try
            {
                // qId comes from the route path and is passed straight to the service as the item
                // to delete.
                return _foreignersService.DeleteForeignerHistoryItem(qId);
            }
            catch (Exception ex)
            {
                LogError("Foreigners.DeleteForeignerHistoryItem", ex.Message);
                return StatusResponse.NotOk();
            }
        }

        [HttpPost("save-history-note")]
        public ActionResult<ForeignerNote> SaveForeignerHistoryNote([FromBody] ForeignerNote note)
        {
            try
            {
                return _foreignersService.SaveForeignerHistoryNote(note);
            }
            catch (Exception ex)
            {
                LogError("Foreigners.SaveForeignerHistoryNote", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("get-work-permit-type-lookup/{searchTerm?}")]
        public IEnumerable<Select2Response> GetWorkPermitTypeLookupItems(string searchTerm)
        {
            try
            {
                // searchTerm is an optional route segment, so it is null when omitted and is
                // passed to the service unchanged.
                return _foreignersService.GetWorkPermitTypeLookupItems(searchTerm);
            }
            catch (Exception ex)
            {
                LogError("Foreigners.GetWorkPermitTypeLookupItems", ex.Message);
                return null;
            }
        }

        [HttpGet("get-work-permit-name-lookup/{type}")]
        public IEnumerable<Select2Response> GetWorkPermitNameLookupItems(string type)
        {
            try
            {
                // type is a required path segment and is handed to the service as is.
                return _foreignersService.GetWorkPermitNameLookupItems(type);
            }
            catch (Exception ex)
            {
                LogError("Foreigners.GetWorkPermitNameLookupItems", ex.Message);
                return null;
            }
        }

        [HttpGet("get-work-permit-issuer-lookup")]
        public IEnumerable<Select2Response> GetWorkPermitIssuerLookupItems()
        {
            try
            {
                return _foreignersService.GetWorkPermitIssuerLookupItems();
            }
            catch (Exception ex)
            {
                LogError("Foreigners.GetWorkPermitIssuerLookupItems", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Only the message text is written, with no stack trace, and the Request field is left
        /// unset.
        /// </summary>
        private void LogError(string action, string message)
        {
            // Messages longer than 1000 characters are cut to their first 1000. A 1500-character
            // message, for example, is stored as characters 0 through 999.
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)AreaType.WebApi,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = (int)LogStatusType.New,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }
}
