/*
 * Exposes HTTP endpoints that read a travel order's cash registers, their items, distribution,
 * document types and domestic payment orders, and that create cash register expenditures and
 * payment orders. Every action follows the same sequence: reject an empty travel order key with
 * 400, look up the travel order's worker through the travel order manager, run a read or write
 * permission check for that worker, and only then delegate to the cash register service. The
 * permission helpers pick one of two permission keys depending on whether the user auth service
 * reports the worker as an identity worker, and write checks accept either write or delete rights.
 * Failures are logged through a shared helper that truncates the message, then mapped to 400 for
 * argument errors on the create actions and to 500 otherwise.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApi.Controllers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Controllers.v2.TravelOrders
{
    /// <summary>
    /// Uses the standard Authorize attribute, not SeltatixAuthorize, and each action adds its own
    /// permission check based on the travel order's worker.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/v2/travel-orders/cash-registers")]
    public class TravelOrderCashRegisterV2Controller : ControllerBase
    {
        /// <summary>
        /// Performs the actual reads and creations once an action has passed its checks; the
        /// controller does no data work of its own.
        /// </summary>
        private readonly ITravelOrderCashRegisterV2Service _cashRegisterService;
        private readonly ILogger<TravelOrderCashRegisterV2Controller> _logger;
        /// <summary>
        /// Answers whether a worker is an identity worker and whether the current user holds read,
        /// write or delete rights for a given permission key.
        /// </summary>
        private readonly IUserAuthV2Service _userAuthService;
        /// <summary>
        /// Used only to resolve a travel order key to its worker, which drives every permission
        /// decision in this controller.
        /// </summary>
        private readonly ITravelOrderManager _travelOrderManager;

        public TravelOrderCashRegisterV2Controller(
            ITravelOrderCashRegisterV2Service cashRegisterService, 
            ILogger<TravelOrderCashRegisterV2Controller> logger,
            IUserAuthV2Service userAuthService,
            ITravelOrderManager travelOrderManager)
        {
            _cashRegisterService = cashRegisterService;
            _logger = logger;
            _userAuthService = userAuthService;
            _travelOrderManager = travelOrderManager;
        }

        /// <summary>
        /// Gets all cash registers for a specific travel order
        /// </summary>
        /// <param name="travelOrderAcKey">Travel order AcKey</param>
        /// <returns>List of cash registers for the specified travel order</returns>
        [HttpGet("{travelOrderAcKey}")]
        public ActionResult<List<TravelOrderCashRegister>> GetCashRegistersForTravelOrder(string travelOrderAcKey)
        {
            try
            {
                // IsNullOrEmpty rejects a missing or empty key; a whitespace-only key passes this
                // check and reaches the lookup.
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                // When no worker comes back for the key, the permission check below turns that
                // into 403, not 404.
                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                
                if (!CanReadAdvancePaymentCashRegister(worker))
                {
                    return Forbid();
                }

                // Authorization runs before any service call, so a caller without rights never
                // reaches the data query.
                var result = _cashRegisterService.GetCashRegistersForTravelOrder(travelOrderAcKey);
                return Ok(result);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace, and the client gets a
                // bare 500. Exceptions from the worker lookup and the permission check also land
                // here.
                LogError("TravelOrderCashRegisterV2.GetCashRegistersForTravelOrder", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Gets cash register items for a specific travel order and cash register
        /// </summary>
        /// <param name="travelOrderAcKey">Travel order AcKey</param>
        /// <param name="cashRegisterAcKey">Cash register AcKey</param>
        /// <returns>List of cash register items</returns>
        [HttpGet("{travelOrderAcKey}/{cashRegisterAcKey}/items")]
        public ActionResult<List<TravelOrderCashRegisterPosition>> GetCashRegisterItemsForTravelOrder(
            string travelOrderAcKey, 
            string cashRegisterAcKey)
        {
            try
            {
                // Both keys must be present; this action does not check that the cash register
                // belongs to the travel order and passes the pair to the service as given.
                if (string.IsNullOrEmpty(travelOrderAcKey) || string.IsNullOrEmpty(cashRegisterAcKey))
                {
                    return BadRequest("Travel order AcKey and Cash register AcKey are required");
                }

                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                
                // Permission is decided from the travel order alone, using the same read check as
                // the register list.
                if (!CanReadAdvancePaymentCashRegister(worker))
                {
                    return Forbid();
                }

                var result = _cashRegisterService.GetCashRegisterItemsForTravelOrder(travelOrderAcKey, cashRegisterAcKey);
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderCashRegisterV2.GetCashRegisterItemsForTravelOrder", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Gets the cash register distribution for a travel order, optionally for a currency
        /// </summary>
        [HttpGet("{travelOrderAcKey}/distribution")]
        public ActionResult<TravelOrderCashRegisterDistributionResponse> GetTravelOrderCashRegisterDistribution(
            string travelOrderAcKey,
            [FromQuery] TravelOrderCashRegisterDistributionRequest request)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                
                if (!CanReadAdvancePaymentCashRegister(worker))
                {
                    return Forbid();
                }

                // The query-bound request may be null, and its Currency may be unset; in either
                // case a null currency is passed on to the service.
                var currency = request?.Currency;

                var result = _cashRegisterService.GetTravelOrderCashRegisterDistribution(travelOrderAcKey, currency);
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderCashRegisterV2.GetTravelOrderCashRegisterDistribution", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Gets all cash register document types as a lookup for a travel order
        /// </summary>
        /// <param name="travelOrderAcKey">Travel order AcKey (used for authorization)</param>
        /// <returns>List of cash register document types</returns>
        [HttpGet("{travelOrderAcKey}/document-types")]
        public ActionResult<CashRegisterDocumentTypeLookupResponse> GetCashRegisterDocumentTypes(string travelOrderAcKey)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                
                // The travel order key serves here to find the worker for this check and is also
                // handed to the service.
                if (!CanReadAdvancePaymentCashRegister(worker))
                {
                    return Forbid();
                }

                var result = _cashRegisterService.GetCashRegisterDocumentTypesForTravelOrder(travelOrderAcKey);
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderCashRegisterV2.GetCashRegisterDocumentTypes", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Creates a new cash register expenditure document for the travel order.
        /// </summary>
        [HttpPost("{travelOrderAcKey}/expenditure")]
        public ActionResult<CreateTravelOrderCashRegisterExpenditureResponse> CreateTravelOrderCashRegisterExpenditure(
            string travelOrderAcKey,
            [FromBody] CreateTravelOrderCashRegisterExpenditureRequest request)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);

                // Creation uses the write check, which passes if the user can either write or
                // delete under the worker's permission key.
                if (!CanWriteAdvancePaymentCashRegister(worker))
                {
                    return Forbid();
                }

                // The creating user's id comes from the authenticated claims, not from the request
                // body.
                var userId = UserClaimsHelper.Id(User);
                var result = _cashRegisterService.CreateTravelOrderCashRegisterExpenditure(travelOrderAcKey, request, userId);
                return Ok(result);
            }
            catch (ArgumentException ex)
            {
                // ArgumentException is caught before the general handler, so argument failures
                // from the service return 400 with their message while any other exception returns
                // 500 without detail; the general Exception catch must stay last because C#
                // rejects a derived-type catch placed after its base.
                LogError("TravelOrderCashRegisterV2.CreateTravelOrderCashRegisterExpenditure", ex.Message);
                // The exception message is sent to the client as the 400 body.
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderCashRegisterV2.CreateTravelOrderCashRegisterExpenditure", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Gets all domestic payment orders of a travel order
        /// </summary>
        [HttpGet("{travelOrderAcKey}/domestic-pay-orders")]
        public ActionResult<List<TravelOrderDomesticPayOrder>> GetDomesticPayOrdersForTravelOrder(string travelOrderAcKey)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                
                // Payment orders use a separate pair of permission keys from the cash register
                // actions.
                if (!CanReadPaymentOrder(worker))
                {
                    return Forbid();
                }

                var result = _cashRegisterService.GetDomesticPayOrdersForTravelOrder(travelOrderAcKey);
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderCashRegisterV2.GetDomesticPayOrdersForTravelOrder", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Creates a payment order for a travel order using the specified cash register
        /// </summary>
        /// <param name="travelOrderAcKey">Travel order AcKey</param>
        /// <param name="request">Payment order creation parameters</param>
        /// <returns>Created payment order details</returns>
        [HttpPost("{travelOrderAcKey}/payment-order")]
        public ActionResult<CreatePaymentOrderResponse> CreatePaymentOrder(
            string travelOrderAcKey,
            [FromBody] CreatePaymentOrderRequest request)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                
                if (!CanWritePaymentOrder(worker))
                {
                    return Forbid();
                }

                var userId = UserClaimsHelper.Id(User);
                var result = _cashRegisterService.CreatePaymentOrder(travelOrderAcKey, request, userId);
                return Ok(result);
            }
            catch (ArgumentException ex)
            {
                LogError("TravelOrderCashRegisterV2.CreatePaymentOrder", ex.Message);
                // Same mapping as the expenditure action: argument errors become 400 carrying the
                // message.
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderCashRegisterV2.CreatePaymentOrder", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Logs an error to the application log
        /// </summary>
        private void LogError(string action, string message)
        {
            // Builds a structured log entry whose area, level and status are fixed to API and
            // error, with domain and username read from the current user's claims. The message is
            // capped at 1000 characters: a 1500-character exception message is logged as its first
            // 1000 characters, while a 40-character one is logged whole.
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User)
            });
        }

        private string? GetWorkerFromTravelOrder(string travelOrderAcKey)
        {
            // Loads the travel order only to read its worker; if Get returns null, the
            // null-conditional access yields a null worker instead of throwing here.
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            return travelOrder?.AcWorker;
        }

        private bool CanReadAdvancePaymentCashRegister(string worker)
        {
            // A null or empty worker denies access outright, without consulting the auth service;
            // all four permission helpers share this guard.
            if (string.IsNullOrEmpty(worker))
            {
                return false;
            }

            // The identity check selects which permission key applies; each branch checks exactly
            // one key and the two are never combined.
            var isIdentity = _userAuthService.IsIdentityWorker(worker);
            
            if (!isIdentity)
            {
                // Workers that are not identity workers are checked against this key, identity
                // workers against the key in the other branch.
                return _userAuthService.CanRead("DENARPOTNALPOTNALAKONTPN");
            }
            else
            {
                return _userAuthService.CanRead("DENARPNSSPOTNALAKONTPN");
            }
        }

        private bool CanWriteAdvancePaymentCashRegister(string worker)
        {
            if (string.IsNullOrEmpty(worker))
            {
                return false;
            }

            var isIdentity = _userAuthService.IsIdentityWorker(worker);
            
            if (!isIdentity)
            {
                // Write access is granted by either write or delete rights on the key, so a user
                // with delete rights alone can also create expenditures.
                return _userAuthService.CanWrite("DENARPOTNALPOTNALAKONTPN") ||
                       _userAuthService.CanDelete("DENARPOTNALPOTNALAKONTPN");
            }
            else
            {
                return _userAuthService.CanWrite("DENARPNSSPOTNALAKONTPN") ||
                       _userAuthService.CanDelete("DENARPNSSPOTNALAKONTPN");
            }
        }

        private bool CanReadPaymentOrder(string worker)
        {
            if (string.IsNullOrEmpty(worker))
            {
                return false;
            }

            var isIdentity = _userAuthService.IsIdentityWorker(worker);
            
            if (!isIdentity)
            {
                // Mirrors the cash register read check, using the payment order keys instead.
                return _userAuthService.CanRead("DENARPOTNALPOTNALLIKVID");
            }
            else
            {
                return _userAuthService.CanRead("DENARPNSSPOTNALLIKVID");
            }
        }

        private bool CanWritePaymentOrder(string worker)
        {
            if (string.IsNullOrEmpty(worker))
            {
                return false;
            }

            var isIdentity = _userAuthService.IsIdentityWorker(worker);
            
            if (!isIdentity)
            {
                // As in the cash register write check, delete rights alone are enough to create a
                // payment order.
                return _userAuthService.CanWrite("DENARPOTNALPOTNALLIKVID") ||
                       _userAuthService.CanDelete("DENARPOTNALPOTNALLIKVID");
            }
            else
            {
                return _userAuthService.CanWrite("DENARPNSSPOTNALLIKVID") ||
                       _userAuthService.CanDelete("DENARPNSSPOTNALLIKVID");
            }
        }
    }
}
