/*
 * Serves the list of values recorded for a travel order. The single endpoint rejects an empty key
 * with 400, passes the key to ITravelOrderValuesV2Service and returns its list. Any exception
 * becomes a logged 500.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;

namespace LanreVex.WebApi.Controllers.v2.TravelOrders
{
    [Authorize]
    [ApiController]
    [Route("api/v2/travel-orders/values")]
    public class TravelOrderValuesV2Controller : ControllerBase
    {
        private readonly ITravelOrderValuesV2Service _valuesService;
        private readonly ILogger<TravelOrderValuesV2Controller> _logger;

        public TravelOrderValuesV2Controller(
            ITravelOrderValuesV2Service valuesService,
            ILogger<TravelOrderValuesV2Controller> logger)
        {
            _valuesService = valuesService;
            _logger = logger;
        }

        /// <summary>
        /// Only the class-level Authorize applies here; unlike the value-return endpoints, no
        /// per-worker cash register check is made.
        /// </summary>
        [HttpGet("{travelOrderAcKey}")]
        public ActionResult<List<TravelOrderValue>> GetTravelOrderValues(string travelOrderAcKey)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                List<TravelOrderValue> values = _valuesService.GetTravelOrderValues(travelOrderAcKey);
                return Ok(values);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderValuesV2.GetTravelOrderValues", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Same log shape as the value-return controller: the message is capped at 1000 characters,
        /// the caller's domain and username come from claims, and no request payload is included.
        /// </summary>
        private void LogError(string action, string message)
        {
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
