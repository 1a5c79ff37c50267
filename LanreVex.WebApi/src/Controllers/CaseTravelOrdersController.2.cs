/*
 * Serves an authorized GET that returns the travel orders of one case from the injected service,
 * keyed by the costDrv route value. The action rejects an empty key, logs how many orders it
 * found, and turns any exception into a logged 500 response. Both private log helpers build a
 * LogModelOut with the signed-in user's domain and name from the request claims. They differ only
 * in the Area, LogLevel and Status values they set.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Helpers;
using Microsoft.Extensions.Logging;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[Route("api/[controller]")]
public class CaseTravelOrdersController(ICaseTravelOrdersService caseTravelOrdersService, ILogger<CaseTravelOrdersController> logger) : PantheonController
{
    private readonly ICaseTravelOrdersService _caseTravelOrdersService = caseTravelOrdersService;
    private readonly ILogger<CaseTravelOrdersController> _logger = logger;

    /// <summary>
    /// Combined with the class route, this answers GET
    /// api/CaseTravelOrders/travel-orders/{costDrv}.
    /// </summary>
    [HttpGet("travel-orders/{costDrv}")]
    public ActionResult<IEnumerable<CaseTravelOrderDto>> GetCaseTravelOrders(string costDrv)
    {
        try
        {
            // A null or empty key returns 400 before the service is called.
            if (string.IsNullOrEmpty(costDrv))
            {
                return BadRequest("Case number (costDrv) is required");
            }

            var travelOrders = _caseTravelOrdersService.GetCaseTravelOrders(costDrv);
            LogInfo("CaseTravelOrders.GetCaseTravelOrders", $"Found {travelOrders.Count} travel orders for case {costDrv}", costDrv);
            return Ok(travelOrders);
        }
        catch (Exception ex)
        {
            // Only the exception message and the case key are logged, and the client gets a fixed
            // 500 text with no exception details.
            LogError("CaseTravelOrders.GetCaseTravelOrders", ex.Message, costDrv);
            return StatusCode(500, "Error getting case travel orders");
        }
    }

    private void LogError(string action, string message, string request = null)
    {
        _logger.LogError(new LogModelOut()
        {
            Action = action,
            Area = 1,
            Domain = UserClaimsHelper.Domain(User),
            LogLevel = 4,
            Message = message,
            Request = request,
            Status = 0,
            UserName = UserClaimsHelper.Username(User)
        });
    }

    private void LogInfo(string action, string message, string request = null)
    {
        _logger.Log(new LogModelOut()
        {
            Action = action,
            Area = 2,
            Domain = UserClaimsHelper.Domain(User),
            LogLevel = 2,
            Message = message,
            Request = request,
            Status = 3,
            UserName = UserClaimsHelper.Username(User)
        });
    }
}
