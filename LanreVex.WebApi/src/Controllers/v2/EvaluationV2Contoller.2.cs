/*
 * Serves HTTP endpoints to read, edit, save and delete a worker's evaluations and to look up that
 * worker's jobs. Each action checks permission through the user-auth service and then forwards to
 * the evaluation service. Reads go through CanAccess, edit and save go through CanGenerallySave,
 * and delete checks two write keys directly. Any exception is logged via LogError. Reads then
 * return an empty fallback, while writes return status 500.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;

namespace LanreVex.WebApi.Controllers.v2;

[Route("api/v2/evaluation")]
public class EvaluationV2Contoller : PantheonController
{
    private readonly IEvaluationV2Service _evaluationV2Service;

    private readonly ILogger<EmployeeV2Controller> _logger;

    private readonly IUserAuthV2Service _userAuthService;

    public EvaluationV2Contoller(IEvaluationV2Service evaluationV2Service, ILogger<EmployeeV2Controller> logger, IUserAuthV2Service userAuthService)
    {
        _evaluationV2Service = evaluationV2Service;
        _logger = logger;
        _userAuthService = userAuthService;
    }

    [HttpGet]
    public ActionResult<EvaluationData> Get([FromQuery] EvaluationRequest request)
    {
        try
        {
            // Authorization runs before the service, so a refused caller gets 403 and no data is
            // read.
            if (!CanAccess(request.Worker)) return Forbid();
            return _evaluationV2Service.Get(request);
        }
        catch (Exception ex)
        {
            // A failed read still answers with an evaluation for the requested worker, with
            // SumPoints off and no entries, so the client gets an empty result instead of an error
            // status.
            LogError("EvaluationV2.Get", ex.Message);
            return new EvaluationData
            {
                Worker = request.Worker,
                SumPoints = false,
                PrsnEvalutions = new List<PrsnEvaluation>()
            };
        }
    }

    [HttpPost("edit-evaluation")]
    public ActionResult<PrsnEvaluation> Edit([FromBody] PrsnEvaluation prsnEvalData)
    {
        try
        {
            if (!CanGenerallySave(prsnEvalData.Worker)) return Forbid();
            // The caller's id is handed to the service together with the edited entry.
            return _evaluationV2Service.Edit(prsnEvalData, User.Id());
        }
        catch (Exception ex)
        {
            LogError("EvaluationV2.Edit", ex.Message);
            return StatusCode(500);
        }
    }

    [HttpPost("save")]
    public ActionResult<EvaluationData> Save([FromBody] EvaluationData evaluationData)
    {
        try
        {
            if (!CanGenerallySave(evaluationData.Worker)) return Forbid();
            return _evaluationV2Service.Save(evaluationData, User.Id());
        }
        catch (Exception ex)
        {
            LogError("EvaluationV2.Save", ex.Message);
            return StatusCode(500);
        }
    }

    [HttpDelete("{qid}")]
    public ActionResult Delete(int qid)
    {
        try
        {
            // Unlike edit and save, this check ignores the target worker: write rights on either
            // key are enough to delete.
            if (!_userAuthService.CanWrite("HRKEDELAVCIPODATKIOPLACEOCEN") &&
                !_userAuthService.CanWrite("HRKEDLVCPODATKIOPLACEOCENKRIT")) return Forbid();
            _evaluationV2Service.DeleteEvaluation(qid);
            return NoContent();
        }
        catch (Exception ex)
        {
            LogError("EvaluationV2.Delete", ex.Message);
            return StatusCode(500);
        }
    }

    [HttpGet("default-filter-data/{worker}")]
    public ActionResult<EvaluationRequest> GetDefaultRequest(string worker)
    {
        try
        {
            if (!CanAccess(worker)) return Forbid();
            return _evaluationV2Service.GetDefaultEvaluationRequest(worker);
        }
        catch (Exception ex)
        {
            LogError("EvaluationV2.GetDefaultRequest", ex.Message);
            // An exception yields a request carrying only the worker, with the other filter fields
            // left at their defaults.
            return new EvaluationRequest { Worker = worker };
        }
    }

    /// <summary>
    /// search is an optional trailing route segment and is null when the URL ends at the worker.
    /// </summary>
    [HttpGet("employee-job-lookup/{worker}/{search?}")]
    public ActionResult<List<LookupResponse>> GetEmployeeJobs(string worker, string search = null)
    {
        try
        {
            if (!CanAccess(worker)) return Forbid();
            return _evaluationV2Service.GetEmployeeJobs(worker, search);
        }
        catch (Exception ex)
        {
            LogError("EvaluationV2.GetEmployeeJobs", ex.Message);
            return new List<LookupResponse>();
        }
    }

    /// <summary>
    /// The message is logged in full, and Area, LogLevel and Status are the same for every entry
    /// from this controller.
    /// </summary>
    private void LogError(string action, string message)
    {
        _logger.LogError(new LogModelOut
        {
            Action = action,
            Area = 1,
            Domain = User.Domain(),
            LogLevel = 4,
            Message = message,
            Status = 0,
            UserName = User.Username()
        });
    }

    private bool CanAccess(string worker)
    {
        var isLeader = _userAuthService.HasGranule("GR_WR");
        var isIdentityEmployee = _userAuthService.IsIdentityWorker(worker);

        // Workers for whom IsIdentityWorker is true are decided first and need read on both listed
        // keys, whatever the caller's leader status.
        if (isIdentityEmployee) return _userAuthService.CanRead("HRKEDELAVCISS") && 
                                       _userAuthService.CanRead("HRKEDLVCPODATKIOPLACEOCEN");
        
        // && binds tighter than ||, so this passes for callers without GR_WR and for GR_WR holders
        // where IsPersonOnlyLeader is true. A GR_WR holder for whom IsPersonOnlyLeader is false
        // falls through to false even with every read key.
        if (!isLeader || isLeader && _userAuthService.IsPersonOnlyLeader())
        {
            return _userAuthService.CanRead("HRKEDELAVCI") && 
                   _userAuthService.CanRead("HRKEDELAVCIPODATKIOPLACEOCEN");
        }

        return false;
    }

    private bool CanGenerallySave(string worker)
    {
        var isIdentityEmployee = _userAuthService.IsIdentityWorker(worker);
            
        // If IsIdentityWorker is true, saving is refused regardless of write rights; otherwise
        // either write key suffices.
        if (isIdentityEmployee) return false;

        return _userAuthService.CanWrite("HRKEDELAVCIPODATKIOPLACEOCEN") || 
               _userAuthService.CanWrite("HRKEDLVCPODATKIOPLACEOCENKRIT");
    }
}
