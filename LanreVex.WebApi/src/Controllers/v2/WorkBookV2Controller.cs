/*
 * Exposes HTTP endpoints under api/v2/work-book for reading, saving, creating, updating and
 * deleting a worker's work experience records, for computing length of service, and for listing
 * lookup values for select boxes. Every action except the periods one is a thin pass-through to
 * IWorkBookV2Service. The periods action calls the employment record manager instead. Each action
 * wraps its call in try/catch and hands exceptions to LogError, which records only the exception
 * message with the action name and the current user. The list and lookup endpoints answer a
 * failure with null, while the single-experience endpoints answer with status 500.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers.v2;

[SeltatixAuthorize]
[ApiController]
[Route("api/v2/work-book")]
public class WorkBookV2Controller : ControllerBase
{
    #region Dependency Injection

    private readonly ILogger<WorkBookV2Controller> _logger;
    private readonly ITHrPrsnEmplRecManager _thrPrsnEmplRecManager;
    private readonly IWorkBookV2Service _workBookV2Service;

    public WorkBookV2Controller(
        ITHrPrsnEmplRecManager thrPrsnEmplRecManager,
        ILogger<WorkBookV2Controller> logger,
        IWorkBookV2Service workBookV2Service)
    {
        _logger = logger;
        _thrPrsnEmplRecManager = thrPrsnEmplRecManager;
        _workBookV2Service = workBookV2Service;
    }

    #endregion

    #region Endpoints

    /// <summary>
    /// Worker comes from the query string. ToList runs inside the try, so an exception raised while
    /// the service result is enumerated is also caught and logged here.
    /// </summary>
    [HttpGet]
    public ActionResult<List<EmployeeWorkExperience>> GetWorkBookRecords(string worker)
    {
        try
        {
            var records = _workBookV2Service.GetWorkBookRecords(worker).ToList();
            return records;
        }
        catch (Exception e)
        {
            LogError("WorkBook." + nameof(GetWorkBookRecords), e.Message);
            return null;
        }
    }

    [HttpPost("periods")]
    public ActionResult<FHrLosWorker> GetWorkBookPeriods([FromBody] WorkBookPeriodsRequest request)
    {
        try
        {
            // Date is dereferenced with Value, so a request without a date throws
            // InvalidOperationException, which lands in the catch and yields null.
            var result = _thrPrsnEmplRecManager.GetLengthOfServiceInfo(request.Worker, request.Date!.Value);
            return result;
        }
        catch (Exception e)
        {
            LogError("WorkBook." + nameof(GetWorkBookPeriods), e.Message);
            return null;
        }
    }

    [HttpPost]
    public ActionResult<List<EmployeeWorkExperience>> SaveWorkBookRecords(
        [FromBody] List<EmployeeWorkExperience> experiences)
    {
        try
        {
            // Saving happens before the read-back, so the returned list reflects what was just
            // stored. Only the first element's Worker is used to reload. An empty list reaches
            // SaveWorkerExperiences and then makes First throw, which the catch turns into null.
            _workBookV2Service.SaveWorkerExperiences(experiences);
            return _workBookV2Service.GetWorkBookRecords(experiences.First().Worker).ToList();
        }
        catch (Exception e)
        {
            LogError("WorkBook." + nameof(SaveWorkBookRecords), e.Message);
            return null;
        }
    }

    [HttpPost]
    [Route("experience")]
    public ActionResult<EmployeeWorkExperience> CreateWorkExperience([FromBody] EmployeeWorkExperience experience)
    {
        try
        {
            var workExperience = _workBookV2Service.CreateWorkerExperience(experience);
            return workExperience;
        }
        catch (Exception e)
        {
            LogError("WorkBook." + nameof(CreateWorkExperience), e.Message);
            return StatusCode(500);
        }
    }

    [HttpPost]
    [Route("experience/calculate-los")]
    public ActionResult<LOSCalculation> CalculateLOS([FromBody] EmployeeWorkExperience experience)
    {
        try
        {
            var result = _workBookV2Service.CalculateExperienceLOS(experience);
            // A null result from the service becomes 400 Bad Request, which keeps it distinct from
            // the 500 used for exceptions.
            if (result == null)
            {
                return BadRequest();
            }

            return result;
        }
        catch (Exception e)
        {
            LogError("WorkBook." + nameof(CalculateLOS), e.Message);
            return StatusCode(500);
        }
    }

    [HttpPut]
    [Route("experience")]
    public ActionResult<EmployeeWorkExperience> UpdateWorkBook([FromBody] EmployeeWorkExperience experience)
    {
        try
        {
            // This follows the same convention as CalculateLOS: a null result from the service
            // means 400, and an exception means 500.
            var result = _workBookV2Service.UpdateWorkerExperience(experience);
            if (result == null)
            {
                return BadRequest();
            }

            return result;
        }
        catch (Exception e)
        {
            LogError("WorkBook." + nameof(UpdateWorkBook), e.Message);
            return StatusCode(500);
        }
    }

    [HttpDelete]
    [Route("experience/{worker}/{id}")]
    public ActionResult DeleteWorkExperience(string worker, int id)
    {
        try
        {
            // The service reports success as a bool. True gives 204 No Content and false gives
            // 400. Both values come from the route, for example DELETE
            // api/v2/work-book/experience/{worker}/7 passes id 7.
            var result = _workBookV2Service.DeleteWorkerExperience(worker, id);
            if (result)
            {
                return NoContent();
            }

            return BadRequest();
        }
        catch (Exception e)
        {
            LogError("WorkBook." + nameof(DeleteWorkExperience), e.Message);
            return StatusCode(500);
        }
    }

    [HttpGet("benefited-experiences-inc")]
    public IEnumerable<Select2Response> GetBenefitedExperinecesInc()
    {
        try
        {
            var experiences = _workBookV2Service.GetBenefitedExperinecesInc();
            return experiences;
        }
        catch (Exception e)
        {
            LogError("WorkBook." + nameof(GetBenefitedExperinecesInc), e.Message);
            return null;
        }
    }

    [HttpGet("entrance-causes")]
    public IEnumerable<Select2Response> GetEntranceCauses(string search = "")
    {
        try
        {
            var causes = _workBookV2Service.GetEntranceCauses(search);
            return causes;
        }
        catch (Exception e)
        {
            LogError("WorkBook." + nameof(GetEntranceCauses), e.Message);
            return null;
        }
    }

    [HttpGet("cease-causes")]
    public IEnumerable<Select2Response> GetCeaseCauses(string search = "")
    {
        try
        {
            var causes = _workBookV2Service.GetCeaseCauses(search);
            return causes;
        }
        catch (Exception e)
        {
            LogError("WorkBook." + nameof(GetCeaseCauses), e.Message);
            return null;
        }
    }

    [HttpGet("benefited-experiences")]
    public IEnumerable<BenefitedExperienceLookupItems> GetBenefitedExperineces(string search = "")
    {
        try
        {
            var benefitedExperinece = _workBookV2Service.GetBenefitedExperineces(search);
            return benefitedExperinece;
        }
        catch (Exception e)
        {
            LogError("WorkBook." + nameof(GetBenefitedExperineces), e.Message);
            return null;
        }
    }

    #endregion

    #region Support Methods

    /// <summary>
    /// Builds a LogModelOut from the action label, the exception message and the current user's
    /// domain and user name. Area, LogLevel and Status are the same fixed values on every call, and
    /// the stack trace is not included.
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
            }
        );
    }

    #endregion
}
