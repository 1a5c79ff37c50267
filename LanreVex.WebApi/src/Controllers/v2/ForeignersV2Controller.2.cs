/*
 * Serves a worker's foreigner data: reading it, saving it, adding notes to history items, deleting
 * history items, and two work-permit lookups. Each protected action checks permission against a
 * worker through CanAccess, CanUpdate or CanDeleteHistory. Each of these picks one of two
 * permission keys depending on whether IsIdentityWorker is true for that worker. Reads and history
 * changes go to the v2 service, while saving the main record goes to the other foreigners service.
 * Exceptions are logged via LogError and turned into status 500, or into null for the lookups.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;

namespace LanreVex.WebApi.Controllers.v2;

[Authorize]
[Route("api/v2/foreigners")]
[ApiController]
public class ForeignersV2Controller : ControllerBase
{
    private readonly IForeignersV2Service _foreignersV2Service;
    /// <summary>
    /// Used only by SaveForeignerData.
    /// </summary>
    private readonly IForeignersService _foreignersService;

    private readonly ILogger<ForeignersV2Controller> _logger;
    private readonly IUserAuthV2Service _userAuthService;

    public ForeignersV2Controller(
        IForeignersV2Service foreignersV2Service,
        IForeignersService foreignersService,
        ILogger<ForeignersV2Controller> logger,
        IUserAuthV2Service userAuthService
    )
    {
        _foreignersV2Service = foreignersV2Service;
        _foreignersService = foreignersService;
        _logger = logger;
        _userAuthService = userAuthService;
    }

    /// <summary>
    /// id is not in the route template, so under ApiController it binds from the query string.
    /// </summary>
    [HttpGet("get-by-worker")]
    public ActionResult<ForeignerData> GetForeignersByWorker(string id)
    {
        try
        {
            if (!CanAccess(id)) return Forbid();
            return _foreignersV2Service.GetByWorker(id);
        }
        catch (Exception ex)
        {
            LogError("ForeignersV2.GetForeignersByWorker", ex.Message);
            return StatusCode(500);
        }
    }

    [HttpPost]
    public ActionResult<StatusResponse> SaveForeignerData([FromBody] Foreigner foreigner)
    {
        try
        {
            // Write rights are checked against the worker named in the submitted record.
            if (!CanUpdate(foreigner.Worker)) return Forbid();
            return _foreignersService.SaveForeignerData(foreigner, User.Id());
        }
        catch (Exception ex)
        {
            LogError("Foreigners.SaveForeignerData", ex.Message);
            return StatusCode(500);
        }
    }

    [HttpPost("save-history-note")]
    public ActionResult<ForeignerNote> SaveForeignerHistoryNote([FromBody] ForeignerNote note)
    {
        try
        {
            // The stored history item is loaded first, and permission is checked against its
            // AcWorker, not against anything the note itself carries.
            var item = _foreignersV2Service.GetForeignerHistoryItem(note.QId);

            // When no item matches note.QId, the request ends with a null result before any
            // permission check.
            if (item is null) return null;
            if (!CanUpdate(item.AcWorker)) return Forbid();

            return _foreignersV2Service.SaveForeignerHistoryNote(item, note);
        }
        catch (Exception ex)
        {
            LogError("Foreigners.SaveForeignerHistoryNote", ex.Message);
            return StatusCode(500);
        }
    }

    [HttpDelete("delete-history-item/{qId}")]
    public ActionResult<StatusResponse> DeleteForeignerHistoryItem(int qId)
    {
        try
        {
            var item = _foreignersV2Service.GetForeignerHistoryItem(qId);

            // A missing item and a false result from the service delete both give status 500; only
            // a true result returns 200.
            if (item is null) return StatusCode(500);
            if (!CanDeleteHistory(item.AcWorker)) return Forbid();

            return _foreignersV2Service.DeleteForeignerHistoryItem(item) ? Ok() : StatusCode(500);
        }
        catch (Exception ex)
        {
            LogError("Foreigners.DeleteForeignerHistoryItem", ex.Message);
            return StatusCode(500);
        }
    }

    /// <summary>
    /// Neither lookup checks permissions. type comes from the route, and searchTerm defaults to an
    /// empty string when not supplied.
    /// </summary>
    [HttpGet("get-work-permit-name-lookup/{type}")]
    public IEnumerable<Select2Response> GetWorkPermitNameLookupItems(
        string type, 
        [FromQuery] string searchTerm = ""
    )
    {
        try
        {
            return _foreignersV2Service.GetWorkPermitNameLookupItems(type, searchTerm);
        }
        catch (Exception ex)
        {
            LogError("ForeignersV2.GetWorkPermitNameLookupItems", ex.Message);
            return null;
        }
    }

    [HttpGet("get-work-permit-issuer-lookup")]
    public IEnumerable<Select2Response> GetWorkPermitIssuerLookupItems([FromQuery] string searchTerm = "")
    {
        try
        {
            return _foreignersV2Service.GetWorkPermitIssuerLookupItems(searchTerm);
        }
        catch (Exception ex)
        {
            LogError("ForeignersV2.GetWorkPermitIssuerLookupItems", ex.Message);
            return null;
        }
    }

    private void LogError(string action, string message)
    {
        // Messages longer than 1000 characters are cut to their first 1000; for example, a
        // 1500-character message logs only characters 0 to 999.
        _logger.LogError(new LogModelOut
        {
            Action = action,
            Area = 1,
            Domain = User.Domain(),
            LogLevel = 4,
            Message = message.Length > 1000 ? message[..1000] : message,
            Status = 0,
            UserName = User.Username()
        });
    }

    private bool CanAccess(string worker)
    {
        var isIdentityEmployee = _userAuthService.IsIdentityWorker(worker);
            
        // && binds tighter than ||, so exactly one clause applies. When IsIdentityWorker is true,
        // only read on HRKEDLVCPODATKIOTUJCI counts; otherwise only read on
        // HRKEDELAVCIPODATKIOTUJCI counts. Holding just the other key gives false.
        return isIdentityEmployee && _userAuthService.CanRead("HRKEDLVCPODATKIOTUJCI") ||
               !isIdentityEmployee && _userAuthService.CanRead("HRKEDELAVCIPODATKIOTUJCI");
    }

    private bool CanUpdate(string worker)
    {
        var isIdentityEmployee = _userAuthService.IsIdentityWorker(worker);

        // Same split as CanAccess, but for write rights.
        return isIdentityEmployee && _userAuthService.CanWrite("HRKEDLVCPODATKIOTUJCI") ||
               !isIdentityEmployee && _userAuthService.CanWrite("HRKEDELAVCIPODATKIOTUJCI");
    }

    private bool CanDeleteHistory(string worker)
    {
        var isIdentityEmployee = _userAuthService.IsIdentityWorker(worker);
            
        // Same split again for delete rights, used only by DeleteForeignerHistoryItem.
        return isIdentityEmployee && _userAuthService.CanDelete("HRKEDLVCPODATKIOTUJCI") ||
               !isIdentityEmployee && _userAuthService.CanDelete("HRKEDELAVCIPODATKIOTUJCI");
    }
}
