/*
 * Manages a worker's health entries and disability periods through three data managers. Reads
 * project the stored rows into contract types with AutoMapper's ProjectTo: health entries come
 * from the view manager and disabilities from the table manager. Writes map contracts to entities,
 * stage them on the managers and then commit with IUnitOfWork.Save. After an add, the new row is
 * re-read so the response has the stored shape. Failures are logged through LogError and answered
 * with a 500 status or a StatusResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace LanreVex.WebApi.Controllers;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

/// <summary>
/// The class has no ApiController attribute, so invalid model state does not cause an automatic
/// 400. Body parameters are bound only where FromBody is written.
/// </summary>
[Authorize]
[Route("api/employeehealth")]
public class EmployeeHealthController : ControllerBase
{
    private readonly ITHrPrsnDisabilityManager _tHrPrsnDisabilityManager;
    private readonly ITHrPrsnHealthManager _tHrPrsnHealthManager;
    private readonly IVHrPrsnHealthManager _vHrPrsnHealthManager;
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ILogger<AuthenticationController> _logger;
    public EmployeeHealthController(
        ITHrPrsnDisabilityManager tHrPrsnDisabilityManager,
        ITHrPrsnHealthManager tHrPrsnHealthManager,
        IVHrPrsnHealthManager vHrPrsnHealthManager,
        IMapper mapper,
        IUnitOfWork unitOfWork,
        ILogger<AuthenticationController> logger
    )
    {
        _tHrPrsnDisabilityManager = tHrPrsnDisabilityManager;
        _tHrPrsnHealthManager = tHrPrsnHealthManager;
        _vHrPrsnHealthManager = vHrPrsnHealthManager;
        _mapper = mapper;
        _unitOfWork = unitOfWork;
        _logger = logger;
    }

    [HttpGet]
    public EmployeeHealthData GetByWorker(string worker)
    {
        // The two queries run separately, and each ToList executes its projection. ProjectTo needs
        // the managers' GetByWorker results to be queryable.
        var response = new EmployeeHealthData
        {
            EmployeeHealth = _mapper.ProjectTo<EmployeeHealth>(_vHrPrsnHealthManager.GetByWorker(worker)).ToList(),
            EmployeeDisability =
                    _mapper.ProjectTo<EmployeeDisability>(_tHrPrsnDisabilityManager.GetByWorker(worker)).ToList(),
        };
        return response;

    }

    [HttpPost]
    public ActionResult<EmployeeHealth> AddEmployeeHealth([FromBody] EmployeeHealth model)
    {

        try
        {
            // Save must run before the re-read, or the query could not find the new row. The saved
            // entity's AcWorker and AnId key the lookup through the view manager. FirstOrDefault
            // yields null if no row matches.
            var result = _tHrPrsnHealthManager.Add(_mapper.Map<THrPrsnHealth>(model));
            _unitOfWork.Save();
            return _mapper.ProjectTo<EmployeeHealth>(_vHrPrsnHealthManager.GetEmployeeHealth(result.AcWorker, result.AnId)).FirstOrDefault();
        }
        catch (Exception ex)
        {
            LogError("EmployeeHealth.AddEmployeeHealth", ex.Message);

            // The return type is EmployeeHealth, so a failure here is a bare 500 status instead of
            // a StatusResponse.
            return StatusCode(500);
        }
    }

    [HttpPut]
    public ActionResult<StatusResponse> SaveAllEmployeeHealthData([FromBody] EmployeeHealthData model)
    {

        try
        {
            // A null model returns Ok without touching storage. The health and disability lists
            // are each skipped when null.
            if (model is not null)
            {
                if (model.EmployeeHealth is not null)
                {
                    foreach (var item in model.EmployeeHealth)
                    {
                        _tHrPrsnHealthManager.Update(_mapper.Map<THrPrsnHealth>(item));
                    }
                }
                if (model.EmployeeDisability is not null)
                {
                    foreach (var item in model.EmployeeDisability)
                    {
                        _tHrPrsnDisabilityManager.Update(_mapper.Map<THrPrsnDisability>(item));
                    }
                }
                // Every update from both loops is committed by this one Save call. If Save throws,
                // the client receives NotOk.
                _unitOfWork.Save();
            }
            return StatusResponse.Ok();
        }
        catch (Exception ex)
        {
            LogError("EmployeeHealth.SaveAllEmployeeHealthData", ex.Message);

            return StatusResponse.NotOk();
        }
    }

    [HttpDelete("{worker}/{id}")]
    public ActionResult<StatusResponse> DeleteEmployeeHalth(string worker, int id)
    {
        try
        {
            // The health row is found by worker and id. It is removed only when Save commits.
            _tHrPrsnHealthManager.Delete(worker, id);
            _unitOfWork.Save();
            return StatusResponse.Ok();
        }
        catch (Exception ex)
        {
            LogError("EmployeeHealth.DeleteEmployeeHalth", ex.Message);

            return StatusResponse.NotOk();
        }
    }
    #region Disability

    /// <summary>
    /// The route is api/employeehealth/AddDisability. It is kept apart from AddEmployeeHealth,
    /// which is also a POST.
    /// </summary>
    [HttpPost("AddDisability")]
    public ActionResult<EmployeeDisability> AddEmployeeDisability([FromBody] EmployeeDisability model)
    {

        try
        {
            var result = _tHrPrsnDisabilityManager.Add(_mapper.Map<THrPrsnDisability>(model));
            _unitOfWork.Save();
            // The new disability is re-read by worker and period start rather than by a numeric
            // id.
            return _mapper.ProjectTo<EmployeeDisability>(_tHrPrsnDisabilityManager.GetEmployeeDisability(result.AcWorker, result.AcPeriodStart)).FirstOrDefault();
        }
        catch (Exception ex)
        {
            LogError("EmployeeHealth.AddEmployeeDisability", ex.Message);

            return StatusCode(500);
        }
    }

    /// <summary>
    /// This overload has the same name as the health delete, but its route begins with
    /// DeleteDisability. If the periodStart segment is omitted, the value passed is an empty
    /// string.
    /// </summary>
    [HttpDelete("DeleteDisability/{worker}/{periodStart?}")]
    public ActionResult<StatusResponse> DeleteEmployeeHalth(string worker, string periodStart = "")
    {
        try
        {
            _tHrPrsnDisabilityManager.Delete(worker, periodStart);
            _unitOfWork.Save();
            return StatusResponse.Ok();
        }
        catch (Exception ex)
        {
            LogError("EmployeeHealth.DeleteEmployeeHalth", ex.Message);

            return StatusResponse.NotOk();
        }
    }

    [HttpGet("GetPeriods")]
    public ActionResult<IEnumerable<Select2Response>> GetPeriods()
    {
        // Each period becomes a selection item whose Key and Value are both AcPeriod.
        return _tHrPrsnDisabilityManager.GetPeriods()
            .Select(x => new Select2Response
            {
                Key = x.AcPeriod,
                Value = x.AcPeriod
            }).ToList();
    }
    #endregion
    #region Helper Actions
    /// <summary>
    /// Writes the same entry shape as the other controllers: domain and username come from claims,
    /// and the message is limited to 1000 characters.
    /// </summary>
    private void LogError(string action, string message)
    {
        _logger.LogError(new LogModelOut
        {
            Action = action,
            Domain = UserClaimsHelper.Domain(User),
            Area = (int)AreaType.WebApi,
            LogLevel = (int)LogLevelType.Error,
            Message = message.Length > 1000 ? message[..1000] : message,
            Status = (int)LogStatusType.New,
            UserName = UserClaimsHelper.Username(User)
        });
    }
    #endregion
}
