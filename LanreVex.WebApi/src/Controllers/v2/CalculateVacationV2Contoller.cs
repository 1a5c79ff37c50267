/*
 * Serves the vacation calculation endpoints by forwarding each request to the vacation service and
 * passing the caller's user id where the service takes one. The lookup actions and the getters
 * share one pattern: each call is wrapped in try/catch, LogError records the message, and the
 * action returns an empty collection, an empty paged result or the current year. CalculateVacation
 * returns status 500 on failure instead, and ProportionalCalculateVacation has no handler at all.
 * The calculation employee lookup also uses the user auth service, so it lists only workers the
 * caller holds write rights for.
 */
using System;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.v2.Interfaces;
using Microsoft.AspNetCore.Mvc;
using System.Linq;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;

namespace LanreVex.WebApi.Controllers.v2;

/// <summary>
/// Vacation entitlement endpoints. Most actions log a failure and return an empty or default value
/// instead of an error status.
/// </summary>
[SeltatixAuthorize]
[Route("api/v2/calculate-vacation")]
public class CalculateVacationV2Contoller : PantheonController
{
    /// <summary>
    /// Every action delegates its work to this service.
    /// </summary>
    private readonly ICalculateVacationV2Service _calculateVacationV2Service;
    
    /// <summary>
    /// Read only by LogError.
    /// </summary>
    private readonly ILogger<CalculateVacationV2Contoller> _logger;

    /// <summary>
    /// Used only by the calculation employee lookup, to read write rights and to tell whether a row
    /// is the caller's own worker.
    /// </summary>
    private readonly IUserAuthV2Service _userAuthService;

    public CalculateVacationV2Contoller(ICalculateVacationV2Service calculateVacationV2Service,
        ILogger<CalculateVacationV2Contoller> logger,
        IUserAuthV2Service userAuthService)
    {
        _calculateVacationV2Service = calculateVacationV2Service;
        _logger = logger;
        _userAuthService = userAuthService;
    }

    [HttpGet]
    public PagedResult<PrsnVacation> Get([FromQuery]VacationFilterRequest request)
    {
        try
        {
            // Paging and filtering come from the service, and the user id is passed so it can
            // scope the result.
            return _calculateVacationV2Service.Get(request, User.Id());
        }
        catch (Exception e)
        {
            LogError("CalculateVacationV2.Get", e.Message);
            // An empty PagedResult means a failure looks the same to the client as a search with
            // no matches.
            return new PagedResult<PrsnVacation>();
        }
    }
    
    [HttpGet("calculation-year")]
    public int GetCalculationYear()
    {
        try
        {
            return _calculateVacationV2Service.GetCalculationYear();
        }
        catch (Exception e)
        {
            LogError("CalculateVacationV2.GetCalculationYear", e.Message);
            // The fallback is the server's local current year.
            return DateTime.Now.Year;
        }
    }

    [HttpGet("automatic-criteria/{criteria}")]
    public IEnumerable<string> GetAutomaticCriteria(string criteria)
    {
        try
        {
            // The route segment reaches the service unchanged.
            return _calculateVacationV2Service.GetAutomaticCriteria(criteria);
        }
        catch (Exception e)
        {
            LogError("CalculateVacationV2.GetAutomaticCriteria", e.Message);
            return new List<string>();
        }
    }

    [HttpGet("manual-criteria")]
    public IEnumerable<ManualCriteria> GetManualCriteria(string criteria)
    {
        try
        {
            return _calculateVacationV2Service.GetManualCriteria();
        }
        catch (Exception e)
        {
            LogError("CalculateVacationV2.GetManualCriteria", e.Message);
            return new List<ManualCriteria>();
        }
    }

    [HttpPost("ProportionalCalculateVacation")]
    public IEnumerable<VacationProportional> ProportionalCalculateVacation(VacationCreateRequest request)
    {
        // With no try/catch, service exceptions go to the framework pipeline and are not written
        // through LogError.
        return _calculateVacationV2Service.ProportionalCalculateVacation(request, User.Id());
    }

    [HttpPost("CalculateVacation")]
    public ActionResult<IEnumerable<string>> CalculateVacation(VacationCreateRequest request)
    {
        try
        {
            // Failures are logged and return 500.
            return Ok(_calculateVacationV2Service.CalculateVacation(request, User.Id()));
        }
        catch (Exception e)
        {
            LogError("CalculateVacationV2.CalculateVacation", e.Message);
            // The 500 response has no body, so the exception message appears only in the log.
            return StatusCode(500);
        }
    }

    [HttpGet]
    [Route("employee-lookup/{search?}")]
    public List<EmployeeFilterData> GetEmployeesLookup(string search = "")
    {
        try
        {
            // When the optional route segment is missing, search is the empty string and is passed
            // through as is.
            return _calculateVacationV2Service.GetEmployeesLookup(search, false);
        }
        catch (Exception e)
        {
            LogError("CalculateVacationV2.GetEmployeesLookup", e.Message);
            return new List<EmployeeFilterData>();
        }
    }

    [HttpGet]
    [Route("calculation-employee-lookup/{search?}")]
    public List<EmployeeFilterData> GetCalculationEmployeesLookup(string search = "")
    {
        try
        {
            UserAuth authRow = _userAuthService.Get();
            // Two separate write rights are read. The first applies to the caller's own worker row
            // and the second to every other row.
            bool canUpdateOwn = _userAuthService.CanWrite("HRKEDLVCDOPUSTPODATKI");
            bool canUpdateOthers = _userAuthService.CanWrite("HRKEDELAVCIDOPUSTPODATKI");

            // The filter runs per item and calls IsIdentityWorker for each row. The ToList call
            // below forces it inside the try block, so any exceptions it throws are caught.
            var data = _calculateVacationV2Service.GetEmployeesLookup(search, false).Where(x =>
            {
                // For example, a caller who holds only the first right gets back just their own
                // row, and a caller who holds only the second right gets every row except their
                // own.
                if (_userAuthService.IsIdentityWorker(x.WorkerCode))
                {
                    return canUpdateOwn;
                }
                else
                {
                    return canUpdateOthers;
                }
            });
            return data.ToList();
        }
        catch (Exception e)
        {
            // This reuses the GetEmployeesLookup action name, so log entries from the two lookups
            // look the same.
            LogError("CalculateVacationV2.GetEmployeesLookup", e.Message);
            return new List<EmployeeFilterData>();
        }
    }

    [HttpGet]
    [Route("calculation-criteria-lookup")]
    public IEnumerable<string> GetCalculationCriteriaLookup()
    {
        try
        {
            // An empty list on failure leaves the client with no criteria to choose from, and no
            // error is shown.
            return _calculateVacationV2Service.GetCalculationCriteriaLookup();
        }
        catch (Exception e)
        {
            LogError("CalculateVacationV2.GetCalculationCriteriaLookup", e.Message);
            return new List<string>();
        }
    }

    [HttpGet]
    [Route("absence-types-lookup/{search?}")]
    public IEnumerable<SetCalendarAbsence> GetAbsenceTypesLookup(string search = "")
    {
        try
        {
            // The search text is passed to the service unchanged. Any filtering is done there.
            return _calculateVacationV2Service.GetAbsenceTypes(search);
        }
        catch (Exception e)
        {
            LogError("CalculateVacationV2.GetAbsenceTypesLookup", e.Message);
            return new List<SetCalendarAbsence>();
        }
    }

    [HttpGet]
    [Route("employment-status-lookup/{search?}")]
    public IEnumerable<EmploymentStatusFilterData> GetEmploymentStatusLookup(string search = "")
    {
        try
        {
            // On failure the client gets the same empty result as a search that matched nothing.
            return _calculateVacationV2Service.GetEmploymentStatusLookup(search);
        }
        catch (Exception e)
        {
            LogError("CalculateVacationV2.GetEmploymentStatusLookup", e.Message);
            return new List<EmploymentStatusFilterData>();
        }
    }

    /// <summary>
    /// Only the exception message is logged, not the stack trace. Area 1 and LogLevel 4 tag the
    /// entries for this controller.
    /// </summary>
    private void LogError(string action, string message)
    {
        // Domain and UserName are read from the current request's user, so LogError works only
        // while a request is being handled.
        this._logger.LogError(new LogModelOut
        {
            Action = action,
            Area = 1, //CalculateVacation
            Domain = this.User.Domain(),
            LogLevel = 4,
            Message = message,
            Status = 0,
            UserName = this.User.Username()
        });
    }
}
