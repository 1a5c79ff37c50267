/*
 * HTTP endpoints that read, create, update, bulk-save and delete a worker's bank accounts and list
 * payment reference templates, with storage left to the bank account service. Before touching a
 * worker's data, each per-worker action asks a private helper. The helper first asks the auth
 * service whether the worker is an identity worker, which picks a pair of permission keys, and
 * then requires both keys at the needed level. Every action catches its own exceptions and logs
 * them through LogError. Create, update and save also pass the acting user's id, read from claims,
 * to the service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using StatusResponse = LanreVex.WebApi.Contracts.StatusResponse;

namespace LanreVex.WebApi.Controllers;

/// <summary>
/// Authorize on the class means every action, including the template list, needs an authenticated
/// user; the per-worker checks add finer rules on top.
/// </summary>
[Authorize]
[ApiController]
[Route("api/v1/bank-accounts")]
public class BankAccountsController : ControllerBase
{
    private readonly IEmployeeBankAccountService _bankAccountService;
    private readonly ILogger<BankAccountsController> _logger;
    private readonly IUserAuthV2Service _userAuthService;

    public BankAccountsController(
        IEmployeeBankAccountService bankAccountService,
        ILogger<BankAccountsController> logger,
        IUserAuthV2Service userAuthService)
    {
        _bankAccountService = bankAccountService;
        _logger = logger;
        _userAuthService = userAuthService;
    }

    /// <summary>
    /// Returns all bank accounts for the given worker.
    /// </summary>
    [HttpGet]
    public ActionResult<IEnumerable<EmployeeBankAccount>> GetByWorker(string worker)
    {
        try
        {
            // The worker comes from the query string here, since the route has no placeholder for
            // it. An empty or whitespace value gets a 400 before any permission lookup.
            if (string.IsNullOrWhiteSpace(worker))
                return BadRequest();

            // Forbid hands the request to the authentication scheme's forbid response, so
            // permission failures never reach the service.
            if (!CanAccess(worker))
                return Forbid();

            return Ok(_bankAccountService.GetByWorker(worker));
        }
        catch (Exception e)
        {
            LogError("BankAccounts.GetByWorker", e.Message);
            return StatusCode(500);
        }
    }

    /// <summary>
    /// Creates a new bank account for the given worker.
    /// </summary>
    [HttpPost("{worker}")]
    public ActionResult<EmployeeBankAccount> Create(string worker,
        [FromBody] EmployeeBankAccount model)
    {
        try
        {
            if (!CanUpdate(worker))
                return Forbid();

            // The route value overwrites whatever Worker the body carried, so the record saved
            // belongs to the worker the permission check was run for.
            model.Worker = worker;
            // The returned entity converts implicitly to ActionResult, giving a 200 with the
            // created account.
            return _bankAccountService.Create(model, UserClaimsHelper.Id(User));
        }
        catch (Exception e)
        {
            LogError("BankAccounts.Create", e.Message);
            return StatusCode(500);
        }
    }

    /// <summary>
    /// Updates an existing bank account for the given worker.
    /// </summary>
    [HttpPut("{worker}")]
    public ActionResult<EmployeeBankAccount> Update(string worker,
        [FromBody] EmployeeBankAccount model)
    {
        try
        {
            if (!CanUpdate(worker))
                return Forbid();

            model.Worker = worker;
            var result = _bankAccountService.Update(model, UserClaimsHelper.Id(User));
            // A null from the service means no matching account existed, which is reported as 404.
            if (result == null)
                return NotFound();

            return result;
        }
        catch (Exception e)
        {
            LogError("BankAccounts.Update", e.Message);
            return StatusCode(500);
        }
    }

    /// <summary>
    /// Saves the submitted list of bank accounts for the given worker.
    /// Returns the saved list.
    /// </summary>
    [HttpPost("{worker}/save")]
    public ActionResult<List<EmployeeBankAccount>> SaveAll(string worker,
        [FromBody] List<EmployeeBankAccount> models)
    {
        try
        {
            if (!CanUpdate(worker))
                return Forbid();

            // The worker goes to the service as a separate argument, and the submitted models are
            // passed on without their Worker fields being touched here.
            return _bankAccountService.SaveBankAccounts(worker, models, UserClaimsHelper.Id(User));
        }
        catch (Exception e)
        {
            LogError("BankAccounts.SaveAll", e.Message);
            return StatusCode(500);
        }
    }

    /// <summary>
    /// Deletes a bank account by worker + AccountType + No.
    /// </summary>
    [HttpDelete("{worker}/{accountType}/{no}")]
    public ActionResult<StatusResponse> Delete(string worker, string accountType, int no)
    {
        try
        {
            // Delete needs delete-level permissions, not write-level ones.
            if (!CanDelete(worker))
                return Forbid();

            return _bankAccountService.Delete(worker, accountType, no);
        }
        catch (Exception e)
        {
            LogError("BankAccounts.Delete", e.Message);
            // On failure, Delete returns the NotOk status response object instead of a bare 500
            // status code.
            return StatusResponse.NotOk();
        }
    }

    /// <summary>
    /// Returns the payment reference templates.
    /// </summary>
    [HttpGet("pay-ref-templates")]
    public ActionResult<IEnumerable<PaSetPayRefTemplate>> GetPayRefTemplates()
    {
        try
        {
            // This action has no per-worker check, only the class-level authentication.
            return Ok(_bankAccountService.GetPayRefTemplates());
        }
        catch (Exception e)
        {
            LogError("BankAccounts.GetPayRefTemplates", e.Message);
            return StatusCode(500);
        }
    }

    // ---------------------------------------------------------------------------
    // AUTH HELPERS
    // ---------------------------------------------------------------------------
    private bool CanAccess(string worker)
    {
        // Both keys of the chosen pair must grant read. Because && short-circuits, the second key
        // is not queried once the first fails. For example, an identity worker's caller with read
        // on the first key but not the second gets false and a 403.
        var isIdentity = _userAuthService.IsIdentityWorker(worker);
        return isIdentity
            ? (_userAuthService.CanRead("HRKEDLVCPODATKIODELMESTO") && _userAuthService.CanRead("HRKEDLVCPODATKIOPLACERACUNI"))
            : (_userAuthService.CanRead("HRKEDELAVCIPODATKIODELMESTO") && _userAuthService.CanRead("HRKEDELAVCIPODATKIOPLACERACUNI"));
    }

    /// <summary>
    /// Same key selection as CanAccess, but each key must grant write.
    /// </summary>
    private bool CanUpdate(string worker)
    {
        var isIdentity = _userAuthService.IsIdentityWorker(worker);
        return isIdentity
            ? (_userAuthService.CanWrite("HRKEDLVCPODATKIODELMESTO") && _userAuthService.CanWrite("HRKEDLVCPODATKIOPLACERACUNI"))
            : (_userAuthService.CanWrite("HRKEDELAVCIPODATKIODELMESTO") && _userAuthService.CanWrite("HRKEDELAVCIPODATKIOPLACERACUNI"));
    }

    /// <summary>
    /// Same key selection as CanAccess, but each key must grant delete.
    /// </summary>
    private bool CanDelete(string worker)
    {
        var isIdentity = _userAuthService.IsIdentityWorker(worker);
        return isIdentity
            ? (_userAuthService.CanDelete("HRKEDLVCPODATKIODELMESTO") && _userAuthService.CanDelete("HRKEDLVCPODATKIOPLACERACUNI"))
            : (_userAuthService.CanDelete("HRKEDELAVCIPODATKIODELMESTO") && _userAuthService.CanDelete("HRKEDELAVCIPODATKIOPLACERACUNI"));
    }

    // ---------------------------------------------------------------------------
    // LOGGING
    // ---------------------------------------------------------------------------
    private void LogError(string action, string message)
    {
        // Only the exception message is logged, cut to its first 1000 characters, so a
        // 1500-character message keeps characters 0 to 999. Domain and username come from the
        // current request's claims.
        _logger.LogError(new LogModelOut
        {
            Action = action,
            Area = (int)LogAreaType.HR,
            Domain = UserClaimsHelper.Domain(User),
            LogLevel = (int)LogLevelType.Error,
            Message = message.Length > 1000 ? message[..1000] : message,
            Status = (int)LogStatusType.Error,
            UserName = UserClaimsHelper.Username(User)
        });
    }
}
