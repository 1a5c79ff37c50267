/*
 * Serves the travel orders of one case, looked up by the case number in the route. The controller
 * first checks read permission, then rejects an empty case number, then asks
 * ICaseTravelOrdersService for the orders. Each lookup is recorded through LogInfo with the number
 * of orders found, or through LogError with the exception message, in which case a 500 is
 * returned.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Services.Interfaces.v2;

namespace LanreVex.WebApi.Controllers
{
    [Microsoft.AspNetCore.Authorization.Authorize]
    [Route("api/[controller]")]
    public class CaseTravelOrdersController : PantheonController
    {
        private readonly ICaseTravelOrdersService _caseTravelOrdersService;
        private readonly ILogger<CaseTravelOrdersController> _logger;
        private readonly IUserAuthV2Service _userAuthService;

        public CaseTravelOrdersController(
            ICaseTravelOrdersService caseTravelOrdersService,
            ILogger<CaseTravelOrdersController> logger,
            IUserAuthV2Service userAuthService)
        {
            _caseTravelOrdersService = caseTravelOrdersService;
            _logger = logger;
            _userAuthService = userAuthService;
        }

        [HttpGet("travel-orders/{costDrv}")]
        public ActionResult<IEnumerable<CaseTravelOrderDto>> GetCaseTravelOrders(string costDrv)
        {
            // The read check comes before the try block, so a caller without the right gets Forbid
            // and nothing is logged.
            if (!_userAuthService.CanRead("DENARPOTNAL"))
                return Forbid();

            try
            {
                // An empty or null case number is refused with 400 before the service is called.
                if (string.IsNullOrEmpty(costDrv))
                    return BadRequest("Case number (costDrv) is required");

                var travelOrders = _caseTravelOrdersService.GetCaseTravelOrders(costDrv);
                // If the service returned null, reading Count would throw and the request would
                // end in the catch block with a 500.
                LogInfo("CaseTravelOrders.GetCaseTravelOrders", $"Found {travelOrders.Count} travel orders for case {costDrv}", costDrv);
                return Ok(travelOrders);
            }
            catch (Exception ex)
            {
                // The case number is passed as the request field so that the failing lookup can be
                // identified in the log.
                LogError("CaseTravelOrders.GetCaseTravelOrders", ex.Message, costDrv);
                return StatusCode(500, "Error getting case travel orders");
            }
        }

        private void LogError(string action, string message, string request = null)
        {
            (_logger as ILogger).LogError(new LogModelOut
            {
                Action = action,
                Area = (int)AreaType.WebApi,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = message,
                Request = request,
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User),
            });
        }
        
        /// <summary>
        /// This helper mirrors LogError but logs at Information level with an Ok status. Area is
        /// given as the literal 2 rather than through AreaType.
        /// </summary>
        private void LogInfo(string action, string message, string request = null)
        {
            (_logger as ILogger).Log(new LogModelOut
            {
                Action = action,
                Area = 2,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Information,
                Message = message,
                Request = request,
                Status = (int)Contracts.Enums.LogStatus.Ok,
                UserName = UserClaimsHelper.Username(User),
            });
        }
    }
} 
