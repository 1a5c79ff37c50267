/*
 * Reads, adds, updates, bulk-saves and deletes one employee's various-booklet entries through
 * IVariousBookletsV2Service, keyed by worker code. Each action first runs a permission check built
 * on IUserAuthV2Service and answers 403 if it fails. The check uses one set of permission keys
 * when the worker is the caller's own identity and another set otherwise. Each action catches its
 * own exceptions and logs them with the caller's domain and user name. The read then returns an
 * empty list, while writes return 500.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using System.Linq;
using LanreVex.WebApi.Services.v2;

namespace LanreVex.WebApi.Controllers.v2;

[ApiController]
[Route("api/v2/variousbooklets")]
public class VariousBookletsV2Controller : ControllerBase
{
    private readonly IVariousBookletsV2Service _variousBookletsV2Service;
    private readonly ILogger<VariousBookletsV2Controller> _logger;
    private readonly IUserAuthV2Service _userAuthService;

    public VariousBookletsV2Controller(IVariousBookletsV2Service variousBookletsV2Service, ILogger<VariousBookletsV2Controller> logger, IUserAuthV2Service userAuthService)
    {
        _variousBookletsV2Service = variousBookletsV2Service;
        _logger = logger;
        _userAuthService = userAuthService;
    }

    [HttpGet]
    public ActionResult<List<EmployeeVariousBooklet>> GetEmployeeVariousBookletData(string worker)
    {
        try
        {
            if (!CanAccessBooklets(worker))
                return StatusCode(StatusCodes.Status403Forbidden);

            return _variousBookletsV2Service.GetEmployeeVariousBookletData(worker);

        }
        catch (Exception ex)
        {
            // The read swallows the failure and returns an empty list with status 200, so a client
            // cannot tell an error from a worker with no booklets.
            LogError("VariousBookletsV2.GetEmployeeVariousBookletData", ex.Message);
            return new List<EmployeeVariousBooklet>();
        }
    }

    [HttpPost]
	public ActionResult<EmployeeVariousBooklet> AddBooklet([FromBody] EmployeeVariousBooklet model)
	{
        try
        {
            if (!CanUpdateBooklet(model.Worker))
                return StatusCode(StatusCodes.Status403Forbidden);

            return _variousBookletsV2Service.AddBooklet(model, UserClaimsHelper.Id(User));

        }
        catch (Exception ex)
        {
            LogError("VariousBookletsV2.AddBooklet", ex.Message);
            return StatusCode(StatusCodes.Status500InternalServerError);
        }
	}

    [HttpPut]
    public ActionResult<EmployeeVariousBooklet> UpdateBooklet([FromBody] EmployeeVariousBooklet model)
	{
        try
        {
            if (!CanUpdateBooklet(model.Worker))
                return StatusCode(StatusCodes.Status403Forbidden);

            return _variousBookletsV2Service.UpdateBooklet(model, UserClaimsHelper.Id(User));

        }
        catch (Exception ex)
        {
            LogError("VariousBookletsV2.UpdateBooklet", ex.Message);
            return StatusCode(StatusCodes.Status500InternalServerError);
        }
	}

	[HttpPost("save")]
    public ActionResult<StatusResponse> SaveBooklets([FromBody] List<EmployeeVariousBooklet> model)
    {
        try
        {
            // DefaultIfEmpty turns an empty list into a single null worker, so the check still
            // runs once, with null. A null item in the list also contributes null. A null body
            // throws here and ends in the 500 branch. Distinct means each worker is checked only
            // once.
            var workers = model.Select(b => b?.Worker).DefaultIfEmpty().Distinct();
            if (workers.Any(w => !CanUpdateBooklet(w)))
                return StatusCode(StatusCodes.Status403Forbidden);

            return _variousBookletsV2Service.SaveBooklets(model, UserClaimsHelper.Id(User));
        }
        catch (Exception ex)
        {
            LogError("VariousBookletsV2.SaveBooklet", ex.Message);
            return StatusCode(StatusCodes.Status500InternalServerError);
        }
    }

    [HttpDelete("{worker}/{qid}")]
    public ActionResult DeleteBooklet(string worker, int qid)
    {
        try
        {
            if (!CanDeleteBooklet(worker))
                return StatusCode(StatusCodes.Status403Forbidden);

            _variousBookletsV2Service.DeleteBooklet(worker, qid);
            return NoContent();
        }
        catch (Exception ex)
        {
            LogError("VariousBookletsV2.DeleteBooklet", ex.Message);
            return StatusCode(StatusCodes.Status500InternalServerError);
        }
    }

    private void LogError(string action, string message)
    {
        // Only the exception message is logged, with level Error, area API and status 0. The
        // domain and user name come from the current claims.
        _logger.LogError(new LogModelOut
        {
            Action = action,
            Area = (int)LogAreaType.API,
            Domain = UserClaimsHelper.Domain(User),
            LogLevel = (int)LogLevel.Error,
            Message = message,
            Status = 0,
            UserName = UserClaimsHelper.Username(User)
        });
    }

    private bool CanAccessBooklets(string worker)
    {
        // && binds tighter than ||, so there are two alternatives. For another person's worker,
        // the caller needs read rights on the first three keys. For the caller's own worker, read
        // rights on the last three keys are required instead.
        return !_userAuthService.IsIdentityWorker(worker) && _userAuthService.CanRead("HRKEDELAVCI") &&
            _userAuthService.CanRead("HRKEDELAVCIPODATKIO") && _userAuthService.CanRead("HRKEDELAVCIPODATKIOKNJRAZ") ||

            _userAuthService.IsIdentityWorker(worker) && _userAuthService.CanRead("HRKEDELAVCISS") &&
            _userAuthService.CanRead("HRKEDLVCPODATKIO") && _userAuthService.CanRead("HRKEDLVCPODATKIOKNJRAZ");
    }

    private bool CanUpdateBooklet(string? worker)
    {
        var identityUserWithSS = _userAuthService.IsIdentityWorker(worker);
        var hasAnyGranule = _userAuthService.HasAnyGranule();
        var hasWR = _userAuthService.HasGranule("GR_WR");

        // The caller's own worker passes with the GR_WR granule or with no granules at all, and
        // also needs write rights on HRKEDLVCPODATKIOKNJRAZ.
        var identityUserWithSSCheck =
            identityUserWithSS && (hasWR || !hasAnyGranule)
            && _userAuthService.CanWrite("HRKEDLVCPODATKIOKNJRAZ");

        // && binds before ||. Another worker passes when the caller has no granules, or has GR_WR
        // and IsPersonOnlyLeader holds, plus write rights on HRKEDELAVCIPODATKIOKNJRAZ. For
        // example, an identity worker with granules but without GR_WR fails both branches and gets
        // 403.
        var normalUserWithGrRWithoutManager =
            !identityUserWithSS && (!hasAnyGranule || hasWR && _userAuthService.IsPersonOnlyLeader())
            && _userAuthService.CanWrite("HRKEDELAVCIPODATKIOKNJRAZ");

        return identityUserWithSSCheck || normalUserWithGrRWithoutManager;
    }

    private bool CanDeleteBooklet(string worker)
    {
        var identityUserWithSS = _userAuthService.IsIdentityWorker(worker);
        var hasAnyGranule = _userAuthService.HasAnyGranule();
        var hasWR = _userAuthService.HasGranule("GR_WR");

        // Uses the same granule rules as CanUpdateBooklet, but the final key checks use CanDelete
        // on the matching key.
        var identityUserWithSSCheck = identityUserWithSS && (hasWR || !hasAnyGranule)
                                           && _userAuthService.CanDelete("HRKEDLVCPODATKIOKNJRAZ");

        var normalUserWithGrRWithoutManager = !identityUserWithSS &&
                                                   (!hasAnyGranule || (hasWR && _userAuthService.IsPersonOnlyLeader()))
                                                   && _userAuthService.CanDelete("HRKEDELAVCIPODATKIOKNJRAZ");

        return identityUserWithSSCheck || normalUserWithGrRWithoutManager;
    }
}
