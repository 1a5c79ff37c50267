/*
 * Exposes the case cost sheet endpoints under the authorized api/CostSheet route. Each action
 * checks its inputs, calls ICostSheetService (passing the caller's user id where the service
 * records who acted) and turns the outcome into an HTTP status. Where an action requires a value,
 * a missing one is answered with 400 before the service is reached. A service failure becomes 400,
 * and a null item becomes 404. Any exception is caught, logged through LogError and answered with
 * 500, so no exception leaves an action.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[Route("api/[controller]")]
public class CostSheetController : PantheonController
{
    private readonly ICostSheetService _costSheetService;
    private readonly ILogger<CostSheetController> _logger;

    public CostSheetController(
        ICostSheetService costSheetService,
        ILogger<CostSheetController> logger)
    {
        _costSheetService = costSheetService;
        _logger = logger;
    }

    /// <summary>
    /// Get all cost sheet items for a specific case
    /// </summary>
    [HttpGet("cost-sheet/{costDrv}")]
    public ActionResult<IEnumerable<CostSheetItemDto>> GetCostSheet(
        string costDrv,
        [FromQuery] DateTime? dateFrom = null,
        [FromQuery] DateTime? dateTo = null,
        [FromQuery] bool? onlySolved = null)
    {
        try
        {
            // Only null or empty is rejected here, so a whitespace-only case number still reaches
            // the service.
            if (string.IsNullOrEmpty(costDrv))
            {
                return BadRequest("Case number (costDrv) is required");
            }

            // Null filters are passed on as null; the controller applies no default date range or
            // solved flag of its own.
            var result = _costSheetService.GetCostSheet(costDrv, dateFrom, dateTo, onlySolved);
            return Ok(result);
        }
        catch (Exception ex)
        {
            // The case number is stored as the log entry's request context so the failing case can
            // be identified.
            LogError("CostSheet.GetCostSheet", ex.Message, costDrv);
            return StatusCode(500, "Error retrieving cost sheet items");
        }
    }

    /// <summary>
    /// Create a manual position in the cost sheet
    /// </summary>
    [HttpPost("CreateManualPosition")]
    public ActionResult<ManualPositionCreateResponse> CreateManualPosition([FromBody] ManualPositionCreateRequest request)
    {
        try
        {
            // Whitespace-only is rejected here, which is stricter than the IsNullOrEmpty check in
            // GetCostSheet.
            if (string.IsNullOrWhiteSpace(request.CostDrv))
            {
                // The error uses the same response type as success and service failure, so clients
                // read one body shape for every outcome.
                return BadRequest(new ManualPositionCreateResponse { Success = false, Message = "Case number (CostDrv) is required" });
            }

            // The user id comes from the authenticated principal's claims, not from the request
            // body.
            var currentUserId = UserClaimsHelper.Id(User);
            var result = _costSheetService.CreateManualPosition(request, currentUserId);

            // The service reports business failures through Success rather than by throwing, so
            // its own Message reaches the client with a 400 instead of a 500.
            if (result.Success)
            {
                return Ok(result);
            }
            else
            {
                return BadRequest(result);
            }
        }
        catch (Exception ex)
        {
            // The whole request is serialized into the log so the failing input can be reproduced.
            LogError("CostSheet.CreateManualPosition", ex.Message, Newtonsoft.Json.JsonConvert.SerializeObject(request));
            return StatusCode(500, new ManualPositionCreateResponse { Success = false, Message = "Internal server error" });
        }
    }

    /// <summary>
    /// Link calendar entry to existing item
    /// </summary>
    [HttpPost("link-item")]
    public ActionResult<bool> LinkCalendarToItem([FromQuery] int calendarQId, [FromQuery] string itemIdent)
    {
        try
        {
            // calendarQId must be positive; an itemIdent of whitespace passes this check.
            if (calendarQId <= 0 || string.IsNullOrEmpty(itemIdent))
            {
                return BadRequest("Calendar QId and Item Ident are required");
            }

            var currentUserId = UserClaimsHelper.Id(User);
            var result = _costSheetService.LinkCalendarToItem(calendarQId, itemIdent, currentUserId);

            // A false result is reported as 400 rather than 404, so clients cannot tell a missing
            // item from a refused link.
            if (result)
            {
                return Ok(true);
            }
            else
            {
                return BadRequest("Failed to link calendar to item");
            }
        }
        catch (Exception ex)
        {
            // The two query values are logged as one JSON object, for example calendarQId 5 and
            // itemIdent "A1" become {"calendarQId":5,"itemIdent":"A1"}.
            LogError("CostSheet.LinkCalendarToItem", ex.Message, 
                Newtonsoft.Json.JsonConvert.SerializeObject(new { calendarQId, itemIdent }));
            return StatusCode(500, false);
        }
    }

    /// <summary>
    /// Unlink calendar entry from item
    /// </summary>
    [HttpDelete("unlink-item/{calendarQId}")]
    public ActionResult<bool> UnlinkCalendarFromItem(int calendarQId)
    {
        try
        {
            // A route segment that does not bind as an int leaves calendarQId at 0, so it is also
            // rejected here.
            if (calendarQId <= 0)
            {
                return BadRequest("Calendar QId is required");
            }

            // Unlike linking, unlinking passes no user id to the service.
            var result = _costSheetService.UnlinkCalendarFromItem(calendarQId);

            if (result)
            {
                return Ok(true);
            }
            else
            {
                return BadRequest("Failed to unlink calendar from item");
            }
        }
        catch (Exception ex)
        {
            LogError("CostSheet.UnlinkCalendarFromItem", ex.Message, calendarQId.ToString());
            return StatusCode(500, false);
        }
    }

    /// <summary>
    /// Get all service items
    /// </summary>
    [HttpGet("GetServiceItems")]
    public ActionResult<IEnumerable<PerformedTaskItemModel>> GetServiceItems()
    {
        try
        {
            var result = _costSheetService.GetServiceItems();
            return Ok(result);
        }
        catch (Exception ex)
        {
            LogError("CostSheet.GetServiceItems", ex.Message);
            return StatusCode(500, "Error retrieving service items");
        }
    }

    /// <summary>
    /// Get all task types
    /// </summary>
    [HttpGet("GetTaskTypes")]
    public ActionResult<IEnumerable<PerformedTaskItemModel>> GetTaskTypes()
    {
        try
        {
            var result = _costSheetService.GetTaskTypes();
            return Ok(result);
        }
        catch (Exception ex)
        {
            LogError("CostSheet.GetTaskTypes", ex.Message);
            return StatusCode(500, "Error retrieving task types");
        }
    }

    /// <summary>
    /// Get performed task item by ident
    /// </summary>
    [HttpGet("GetPerformedTaskItemByIdent")]
    public ActionResult<PerformedTaskItemModel> GetPerformedTaskItemByIdent([FromQuery] string ident)
    {
        try
        {
            // ident is not validated, so a missing query value reaches the service as null.
            var result = _costSheetService.GetPerformedTaskItemByIdent(ident);
            
            // A null result means no item matched and becomes 404 with an empty body.
            if (result == null)
            {
                return NotFound();
            }

            return Ok(result);
        }
        catch (Exception ex)
        {
            LogError("CostSheet.GetPerformedTaskItemByIdent", ex.Message, 
                Newtonsoft.Json.JsonConvert.SerializeObject(ident));
            return StatusCode(500, "Error retrieving performed task item");
        }
    }

    /// <summary>
    /// The log entry combines the action name and error message with the caller's domain and user
    /// name read from claims; request is optional, and Status is always 0.
    /// </summary>
    private void LogError(string action, string message, string request = null)
    {
        _logger.LogError(new LogModelOut
        {
            Action = action,
            Area = (int)LogAreaType.API,
            Domain = UserClaimsHelper.Domain(User),
            LogLevel = (int)LogLevel.Error,
            Message = message,
            Request = request,
            Status = 0,
            UserName = UserClaimsHelper.Username(User)
        });
    }
}
