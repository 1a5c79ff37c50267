/*
 * Exposes a worker's work-book records under api/v2/work-book. Reads go through
 * ITHrPrsnEmplRecManager, with AutoMapper projecting stored records to EmployeeWorkExperience.
 * Bulk saves, single-record create, update and delete, and the lookup lists go through
 * IWorkBookV2Service. Every action wraps its call in try/catch and sends only the exception
 * message to LogError. After a failure, read and lookup actions return null, whereas create,
 * update and delete answer with status 500.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using SELTATIX.ObvoVo;
using LanreVex.SelsaVia.Configuration;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers.v2;

/// <summary>
/// Every action here requires SeltatixAuthorize; errors are logged through LogError with the caller's
/// domain and user name taken from the request claims.
/// </summary>
[Route("api/v2/work-book")]
[ApiController]
[SeltatixAuthorize]
public class WorkBookV2Controller : ControllerBase
{
    /// <summary>
    /// The mapper is used only through ProjectTo over the manager's record queries.
    /// </summary>
    private readonly IMapper _mapper;
    private readonly ILogger<WorkBookV2Controller> _logger;
    private readonly ITHrPrsnEmplRecManager _thrPrsnEmplRecManager;
    private readonly IWorkBookV2Service _workBookV2Service;

    public WorkBookV2Controller(IMapper mapper, ITHrPrsnEmplRecManager thrPrsnEmplRecManager, ILogger<WorkBookV2Controller> logger, IWorkBookV2Service workBookV2Service)
    {
        _mapper = mapper;
        _logger = logger;
        _thrPrsnEmplRecManager = thrPrsnEmplRecManager;
        _workBookV2Service = workBookV2Service;
    }

    [HttpGet]
    public ActionResult<List<EmployeeWorkExperience>> GetWorkBookRecords(string worker)
    {
        try
        {
            // ProjectTo builds the EmployeeWorkExperience projection into the manager's query, and
            // ToList executes it, so any query failure surfaces inside this try.
            var employeeExps = _mapper.ProjectTo<EmployeeWorkExperience>(_thrPrsnEmplRecManager.GetAllByWorker(worker)).ToList();
            return new ActionResult<List<EmployeeWorkExperience>>(employeeExps);
        }
        catch (Exception ex)
        {
            LogError("WorkBook.GetWorkBookRecords", ex.Message);
            return null;
        }
    }

    [HttpPost("periods")]
    public ActionResult<FHrLosWorker> GetWorkBookPeriods([FromBody] WorkBookPeriodsRequest request)
    {
        try
        {
            // request.Date.Value throws when no date was posted, and that exception is caught and
            // logged like any other failure.
            var periods = _thrPrsnEmplRecManager.GetLengthOfServiceInfo(request.Worker, request.Date.Value);
            return new ActionResult<FHrLosWorker>(periods);
        }
        catch (Exception ex)
        {
            LogError("WorkBook.GetWorkBookPeriods", ex.Message);
            return null;
        }
    }

    [HttpPost]
    public ActionResult<List<EmployeeWorkExperience>> SaveWorkBookRecords([FromBody] List<EmployeeWorkExperience> experiences)
    {
        try
        {
            // After saving, the records are read back for the first entry's Worker, so the
            // response shows the stored state rather than echoing the input. An empty list makes
            // First throw after the save call has run, and the catch below logs it.
            _workBookV2Service.SaveWorkerExperiences(experiences);
            return _mapper.ProjectTo<EmployeeWorkExperience>(_thrPrsnEmplRecManager.GetAllByWorker(experiences.First().Worker)).ToList();
        }
        catch (Exception ex)
        {
            LogError("WorkBook.SaveWorkBookRecords", ex.Message);
            return null;
        }
    }

    [HttpPost("experience")]
    public ActionResult<EmployeeWorkExperience> CreateWorkExperience([FromBody] EmployeeWorkExperience experience)
    {
        try
        {
            // The record returned by the service is sent back as the response body.
            var result = _workBookV2Service.CreateWorkerExperience(experience);

            return new ActionResult<EmployeeWorkExperience>(result);
        }
        catch (Exception ex)
        {
            LogError("WorkBook.CreateWorkExperience", ex.Message);

            return StatusCode(500);
        }
    }

    [HttpPut("experience")]
    public ActionResult<EmployeeWorkExperience> UpdateWorkBook([FromBody] EmployeeWorkExperience experience)
    {
        try
        {
            var result = _workBookV2Service.UpdateWorkerExperience(experience);

            // A null result from the service becomes 400, which separates a rejected update from
            // an exception, answered with 500 below.
            if (result == null)
            {
                return BadRequest();
            }

            return result;
        }
        catch(Exception ex)
        {
            LogError("WorkBook.UpdateWorkBook", ex.Message);

            return StatusCode(500);
        }
    }

    [HttpDelete("experience/{worker}/{id}")]
    public ActionResult DeleteWorkExperience(string worker, int id)
    {
        try
        {
            bool result = _workBookV2Service.DeleteWorkerExperience(worker, id);

            // The service's boolean selects 204 for a completed delete and 400 otherwise.
            if (result)
            {
                return NoContent();   
            }
            else
            {
                return BadRequest();
            }
        }
        catch(Exception ex)
        {
            LogError("WorkBook.DeleteWorkExperience", ex.Message);

            return StatusCode(500);
        }
    }

    [HttpGet("benefited-experiences-inc")]
    public IEnumerable<Select2Response> GetBenefitedExperinecesInc()
    {
        try
        {
            return _workBookV2Service.GetBenefitedExperinecesInc();
        }
        catch (Exception ex)
        {
            LogError("WorkBook.GetBenefitedExperinecesInc", ex.Message);

            return null;
        }
    }

    [HttpGet("entrance-causes")]
    public IEnumerable<Select2Response> GetEntranceCauses(string search = "")
    {
        try
        {
            // The lookup actions pass the service result through unchanged, and an omitted search
            // parameter arrives as an empty string.
            return _workBookV2Service.GetEntranceCauses(search);
        }
        catch (Exception ex)
        {
            LogError("WorkBook.GetEntranceCauses", ex.Message);

            return null;
        }
    }

    [HttpGet("cease-causes")]
    public IEnumerable<Select2Response> GetCeaseCauses(string search = "")
    {
        try
        {
            return _workBookV2Service.GetCeaseCauses(search);
        }
        catch(Exception ex)
        {
            LogError("WorkBook.GetCeaseCauses", ex.Message);

            return null;
        }
    }

    [HttpGet("benefited-experiences")]
    public IEnumerable<BenefitedExperienceLookupItems> GetBenefitedExperineces(string search = "")
    {
        try
        {
            return _workBookV2Service.GetBenefitedExperineces(search);
        }
        catch(Exception ex)
        {
            LogError("WorkBook.GetBenefitedExperineces", ex.Message);
            return null;
        }
    }
    /// <summary>
    /// Every failure is recorded with the Database area and Error level, whichever action raised
    /// it. Only the message text reaches the log, so no stack trace is kept.
    /// </summary>
    private void LogError(string action, string message)
    {
        var errorModelOut = new LogModelOut
        {
            Action = action,
            Area = (int)WFArea.Database,
            Domain = UserClaimsHelper.Domain(User),
            LogLevel = (int)LogLevels.Error,
            Message = message,
            Status = (int)WFStatus.Success,
            UserName = UserClaimsHelper.Username(User)
        };

        _logger.LogError(errorModelOut);
    }
}
