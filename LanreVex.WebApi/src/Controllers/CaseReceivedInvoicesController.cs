/*
 * Serves the received invoices of one case, looked up by the case number in the route. A
 * read-permission check runs first, then the case number is validated and the service is queried.
 * A successful lookup writes an information record with the number found, and a failure writes an
 * error record and returns a 500. Both records go through the private LogInfo and LogError
 * helpers, which take the user and domain from the request's claims.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Services.Interfaces.v2;

namespace LanreVex.WebApi.Controllers
{
    [Microsoft.AspNetCore.Authorization.Authorize]
    [Route("api/[controller]")]
    public class CaseReceivedInvoicesController : PantheonController
    {
        private readonly ICaseReceivedInvoicesService _caseReceivedInvoicesService;
        private readonly ILogger<CaseReceivedInvoicesController> _logger;
        private readonly IUserAuthV2Service _userAuthService;

        public CaseReceivedInvoicesController(
            ICaseReceivedInvoicesService caseReceivedInvoicesService,
            ILogger<CaseReceivedInvoicesController> logger,
            IUserAuthV2Service userAuthService)
        {
            _caseReceivedInvoicesService = caseReceivedInvoicesService;
            _logger = logger;
            _userAuthService = userAuthService;
        }

        [HttpGet("received-invoices/{costDrv}")]
        public ActionResult<IEnumerable<CaseReceivedInvoiceDto>> GetCaseReceivedInvoices(string costDrv)
        {
            // The permission check sits outside the try block, so a refused read returns Forbid
            // before any validation, logging or service call.
            if (!_userAuthService.CanRead("PROMETPREDOK"))
                return Forbid();

            try
            {
                if (string.IsNullOrEmpty(costDrv))
                    return BadRequest("Case number (costDrv) is required");

                var invoices = _caseReceivedInvoicesService.GetCaseReceivedInvoices(costDrv);
                // Count is read from the returned collection. A null result from the service would
                // therefore throw here and end in the catch block as a 500.
                LogInfo("CaseReceivedInvoices.GetCaseReceivedInvoices", $"Found {invoices.Count} received invoices for case {costDrv}", costDrv);
                return Ok(invoices);
            }
            catch (Exception ex)
            {
                // The full exception message is logged without truncation, with the case number
                // stored as the request field.
                LogError("CaseReceivedInvoices.GetCaseReceivedInvoices", ex.Message, costDrv);
                return StatusCode(500, "Error getting case received invoices");
            }
        }

        private void LogError(string action, string message, string request = null)
        {
            (_logger as ILogger).LogError(new LogModelOut
            {
                Action = action,
                Area = (int)AreaType.WebApi,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = message,
                Request = request,
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User),
            });
        }
        
        /// <summary>
        /// Builds the same record shape as LogError, but at Information level with an Ok status.
        /// Area is set by its literal value rather than through AreaType.
        /// </summary>
        private void LogInfo(string action, string message, string request = null)
        {
            (_logger as ILogger).Log(new LogModelOut
            {
                Action = action,
                Area = 2,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Information,
                Message = message,
                Request = request,
                Status = (int)Contracts.Enums.LogStatus.Ok,
                UserName = UserClaimsHelper.Username(User),
            });
        }
    }
} 
