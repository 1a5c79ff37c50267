/*
 * Serves read-only lookup lists for travel orders over HTTP GET, with each action passing its
 * query values to the lookups service and returning the result. Two actions check the caller's
 * read right before calling the service. The bank accounts action uses the worker given in the
 * query, and the default account action uses the worker stored on the travel order, fetched
 * through the travel order manager. The subject bank accounts action first reads the company key
 * from the system parameters. Every action catches any exception, logs its message through
 * LogError under the action's name, and answers with a bare 500, so the exception text never
 * reaches the caller.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2.Lookups;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers.v2.TravelOrders
{
    [Authorize]
    [ApiController]
    [Route("api/v2/travel-orders/lookups")]
    public class TravelOrderLookupsV2Controller : ControllerBase
    {
        private readonly ITravelOrderLookupsV2Service _lookupsService;
        /// <summary>
        /// Read only by the subject bank accounts action, to get the company key.
        /// </summary>
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly ILogger<TravelOrderLookupsV2Controller> _logger;
        private readonly IUserAuthV2Service _userAuthService;
        /// <summary>
        /// Read only by GetWorkerFromTravelOrder, for the permission check of the default account
        /// action.
        /// </summary>
        private readonly ITravelOrderManager _travelOrderManager;

        public TravelOrderLookupsV2Controller(
            ITravelOrderLookupsV2Service lookupsService,
            IVpaSysParamManager vpaSysParamManager,
            ILogger<TravelOrderLookupsV2Controller> logger,
            IUserAuthV2Service userAuthService,
            ITravelOrderManager travelOrderManager)
        {
            _lookupsService = lookupsService;
            _vpaSysParamManager = vpaSysParamManager;
            _logger = logger;
            _userAuthService = userAuthService;
            _travelOrderManager = travelOrderManager;
        }

        [HttpGet("upn-purpose-codes")]
        public ActionResult<List<UPNPurposeCodeLookupItem>> GetUPNPurposeCodes([FromQuery] string travelOrderAcKey = null)
        {
            try
            {
                // When the query omits travelOrderAcKey it arrives here as null and is passed on
                // unchanged.
                var items = _lookupsService.GetUPNPurposeCodes(travelOrderAcKey);
                
                return Ok(items);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderLookupsV2.GetUPNPurposeCodes", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("subject-bank-accounts")]
        public ActionResult<List<SubjectBankAccountLookupItem>> GetSubjectBankAccounts([FromQuery] string acTypes = "D")
        {
            try
            {
                // Получаем AcOurCompany из VpaSysParams
                var acOurCompany = _vpaSysParamManager.Get()?.FirstOrDefault()?.AcOurCompany;
                
                // A null parameter list, an empty list or an empty company key all end here with
                // 404, before the service is called.
                if (string.IsNullOrEmpty(acOurCompany))
                    return NotFound("AcOurCompany was not found.");
                
                // Преобразуем строку с типами в список
                var acTypesList = acTypes.Split(',')
                    .Select(t => t.Trim())
                    .Where(t => !string.IsNullOrEmpty(t))
                    .ToList();
                
                // The list was split, trimmed and emptied of blanks above, so "D, ,K" becomes
                // ["D","K"]; a value made only of commas gives an empty list, which is still
                // passed to the service.
                var items = _lookupsService.GetSubjectBankAccounts(acOurCompany, acTypesList);
                
                return Ok(items);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderLookupsV2.GetSubjectBankAccounts", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("payment-reference-templates")]
        public ActionResult<List<PaymentReferenceTemplateLookupItem>> GetPaymentReferenceTemplates()
        {
            try
            {
                var items = _lookupsService.GetPaymentReferenceTemplates();

                return Ok(items);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderLookupsV2.GetPaymentReferenceTemplates", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("bank-accounts")]
        public ActionResult<List<BankAccountLookupItem>> GetBankAccounts(
            [FromQuery] string worker,
            [FromQuery] string acType = "D",
            [FromQuery] int? anNo = null,
            [FromQuery] string travelOrderAcKey = null)
        {
            try
            {
                // worker must be present first, because CanRead picks the right to test from the
                // worker.
                if (string.IsNullOrEmpty(worker))
                    return BadRequest("worker parameter is required");

                // Without the right the request ends with 403 before any account is looked up.
                if (!CanRead(worker)) return Forbid();

                var items = _lookupsService.GetBankAccounts(worker, acType, anNo, travelOrderAcKey);

                return Ok(items);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderLookupsV2.GetBankAccounts", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("default-bank-account/{travelOrderAcKey}")]
        public ActionResult<BankAccountLookupItem> GetDefaultBankAccountForTravelOrder(
            string travelOrderAcKey,
            [FromQuery] string acType = "D")
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                    return BadRequest("travelOrderAcKey parameter is required");

                // An unknown travel order has no worker; the service then finds no account, answered with NotFound.
                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                // The travel order is read before the permission check, so an error while reading
                // it also ends in 500.
                if (worker != null && !CanRead(worker)) return Forbid();

                var item = _lookupsService.GetDefaultBankAccountForTravelOrder(travelOrderAcKey, acType);

                // Unlike the list actions, which return whatever list the service gives, a missing
                // single account becomes 404 with a message.
                if (item == null)
                    return NotFound("No default bank account found for the specified travel order");

                return Ok(item);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderLookupsV2.GetDefaultBankAccountForTravelOrder", ex.Message);
                return StatusCode(500);
            }
        }

        #region Private Methods

        private void LogError(string action, string message)
        {
            // Area, LogLevel and Status are the same fixed values for every action, and the domain
            // and user name come from the current request's claims. The message is cut to its
            // first 1000 characters, so a 1500-character message is logged as characters 0 to 999.
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });
        }

        #endregion

        #region Permissions

        private string GetWorkerFromTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            // Null when the manager finds no travel order, which the caller takes as the cue to
            // skip the permission check.
            return travelOrder?.AcWorker;
        }

        /// <summary>
        /// The travel orders' read right for the worker's kind: own travel orders for the identity
        /// worker, all travel orders for any other.
        /// </summary>
        private bool CanRead(string worker)
        {
            // Only the worker's kind affects the outcome, since it chooses which of the two right
            // codes is asked; the rights check itself takes only the code.
            bool isIdentity = _userAuthService.IsIdentityWorker(worker);
            return isIdentity ? _userAuthService.CanRead("DENARPNSS") : _userAuthService.CanRead("DENARPOTNAL");
        }

        #endregion
    }
}
