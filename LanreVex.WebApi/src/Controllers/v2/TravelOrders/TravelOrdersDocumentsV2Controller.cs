/*
 * Exposes two travel-order document endpoints, both gated by read permission on one fixed code
 * before calling the documents service. The listing action is synchronous and returns the service
 * result unchanged. The attachment check is async and also passes API data built from the user's
 * claims and the session cache. Failures are logged with the message cut to 1000 characters and
 * return 500.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers.v2.TravelOrders
{
    [Authorize]
    [Route("api/v2/travel-orders/documents")]
    [ApiController]
    public class TravelOrdersDocumentsV2Controller : ControllerBase
    {
        private readonly ITravelOrdersDocumentsV2Service _travelOrdersDocumentsV2Service;
        private readonly ILogger<TravelOrdersDocumentsV2Controller> _logger;
        /// <summary>
        /// Used only to build the API data passed to the attachment check.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        private readonly IUserAuthV2Service _userAuthService;

        public TravelOrdersDocumentsV2Controller(
            ITravelOrdersDocumentsV2Service travelOrdersDocumentsV2Service,
            ILogger<TravelOrdersDocumentsV2Controller> logger,
            ISessionCache sessionCache,
            IUserAuthV2Service userAuthService)
        {
            _travelOrdersDocumentsV2Service = travelOrdersDocumentsV2Service;
            _logger = logger;
            _sessionCache = sessionCache;
            _userAuthService = userAuthService;
        }

        [HttpGet("GetTravelOrderDocuments/{acKey}")]
        public ActionResult<IEnumerable<TravelOrderDocumentData>> GetTravelOrderDocuments(string acKey)
        {
            try
            {
                // The permission does not depend on the travel order's worker, and acKey is not
                // checked, so a null or empty key reaches the service.
                if (!_userAuthService.CanRead("SIFMNEMODOCS")) return Forbid();

                var response = _travelOrdersDocumentsV2Service.GetTravelOrderDocuments(acKey);
                return Ok(response);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersDocumentsV2.GetTravelOrderDocuments", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPost("HasAttachment")]
        public async Task<ActionResult<bool>> TravelOrderHasAttachment([FromBody] TravelOrderHasAttachmentRequest request)
        {
            try
            {
                if (!_userAuthService.CanRead("SIFMNEMODOCS")) return Forbid();

                // A null body makes request.AcKey throw, and the catch turns that into 500 rather
                // than 400.
                var result = await _travelOrdersDocumentsV2Service.TravelOrderHasAttachmentAsync(UserClaimsHelper.WFApiData(User, _sessionCache), request.AcKey, request.FileName);
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersDocumentsV2.TravelOrderHasAttachment", ex.Message);
                return StatusCode(500);
            }
        }

        private void LogError(string action, string message)
        {
            // Same fixed fields and 1000-character cut as the payment-order controller's logger,
            // so entries from both share one format.
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }
}
