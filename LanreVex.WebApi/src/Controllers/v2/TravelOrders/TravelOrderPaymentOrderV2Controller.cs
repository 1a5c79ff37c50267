/*
 * Serves payment-order and final-payout cash-register endpoints for one travel order, keyed by
 * that order's AcKey in the route. Every action follows the same path: an empty key returns 400,
 * the travel order is loaded through the manager to find its worker, a permission check picks its
 * code by whether IsIdentityWorker holds for that worker, and the payment-order service result is
 * returned with 200. Read and write checks use separate code pairs for final payouts and for
 * payment orders. Any exception is logged through LogError and returns a bare 500. The two create
 * actions first turn ArgumentException into 400 with its message.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Controllers.v2.TravelOrders
{
    /// <summary>
    /// Class-level [Authorize] requires an authenticated caller before any action body, and so
    /// before the per-worker permission helpers run.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/v2/travel-orders/payment-orders")]
    public class TravelOrderPaymentOrderV2Controller : ControllerBase
    {
        private readonly ITravelOrderPaymentOrderV2Service _paymentOrderService;
        private readonly ILogger<TravelOrderPaymentOrderV2Controller> _logger;
        private readonly IUserAuthV2Service _userAuthService;
        /// <summary>
        /// Used only by GetWorkerFromTravelOrder to read the order's AcWorker, which decides the
        /// permission code that applies.
        /// </summary>
        private readonly ITravelOrderManager _travelOrderManager;

        public TravelOrderPaymentOrderV2Controller(
            ITravelOrderPaymentOrderV2Service paymentOrderService,
            ILogger<TravelOrderPaymentOrderV2Controller> logger,
            IUserAuthV2Service userAuthService,
            ITravelOrderManager travelOrderManager)
        {
            _paymentOrderService = paymentOrderService;
            _logger = logger;
            _userAuthService = userAuthService;
            _travelOrderManager = travelOrderManager;
        }

        /// <summary>
        /// Gets payment orders for a travel order
        /// </summary>
        [HttpGet("{travelOrderAcKey}")]
        public ActionResult<List<TravelOrderPaymentOrder>> GetPaymentOrdersForTravelOrder(string travelOrderAcKey)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                // An unknown key gives a null worker, which every permission helper rejects, so
                // the caller gets 403 rather than 404.
                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                if (!CanReadFinalPayoutCashRegister(worker)) return Forbid();
                
                return Ok(_paymentOrderService.GetPaymentOrdersForTravelOrder(travelOrderAcKey));
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, truncated by LogError, and the 500
                // response carries no detail.
                LogError("TravelOrderPaymentOrderV2.GetPaymentOrdersForTravelOrder", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Gets payment order items for a travel order and payment order
        /// </summary>
        [HttpGet("{travelOrderAcKey}/{paymentOrderAcKey}/items")]
        public ActionResult<List<TravelOrderCashRegisterPosition>> GetPaymentOrderItemsForTravelOrder(string travelOrderAcKey, string paymentOrderAcKey)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey) || string.IsNullOrEmpty(paymentOrderAcKey))
                {
                    return BadRequest("Travel order AcKey and Payment order AcKey are required");
                }

                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                if (!CanReadFinalPayoutCashRegister(worker)) return Forbid();
                
                // Only the travel order key drives the permission check; the payment order key
                // goes to the service unchecked here.
                return Ok(_paymentOrderService.GetPaymentOrderItemsForTravelOrder(travelOrderAcKey, paymentOrderAcKey));
            }
            catch (Exception ex)
            {
                LogError("TravelOrderPaymentOrderV2.GetPaymentOrderItemsForTravelOrder", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Uses the same final-payout read check as the other GET actions; the currency comes from
        /// the query string.
        /// </summary>
        [HttpGet("{travelOrderAcKey}/distribution")]
        public ActionResult<TravelOrderCashRegisterDistributionResponse> GetTravelOrderPaymentOrderDistribution(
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
                if (!CanReadFinalPayoutCashRegister(worker)) return Forbid();
                
                // The null-conditional covers a request that failed to bind, so the service may
                // get a null currency.
                string currency = request?.Currency;
                var result = _paymentOrderService.GetTravelOrderPaymentOrderDistribution(travelOrderAcKey, currency);
                
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderPaymentOrderV2.GetTravelOrderPaymentOrderDistribution", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Gets available cash-register document types for a travel order
        /// </summary>
        [HttpGet("{travelOrderAcKey}/document-types")]
        public ActionResult<CashRegisterDocumentTypeLookupResponse> GetPaymentOrderDocumentTypes(string travelOrderAcKey)
        {
            try 
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }
                
                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                // Document types are gated by the final-payout read permission, not by the
                // payment-order one.
                if(!CanReadFinalPayoutCashRegister(worker)) return Forbid();
                
                var result = _paymentOrderService.GetPaymentOrderDocumentTypesForTravelOrder(travelOrderAcKey);
                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderPaymentOrderV2.GetPaymentOrderDocumentTypes", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Creates the final payment for a travel order.
        /// </summary>
        [HttpPost("{travelOrderAcKey}/final-payment")]
        public ActionResult<CreateTravelOrderCashRegisterExpenditureResponse> CreateTravelOrderFinalPayment(
            string travelOrderAcKey, 
            [FromBody] CreateTravelOrderFinalPaymentRequest request)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                // Either write or delete rights on the worker's final-payout code are enough to
                // create the payment.
                if(!CanWriteFinalPayoutCashRegister(worker)) return Forbid();
                
                // The caller's id from the claims is passed to the service together with the
                // request body.
                var userAcKey = UserClaimsHelper.Id(User);
                var response = _paymentOrderService.CreateTravelOrderFinalPayment(travelOrderAcKey, request, userAcKey);
                
                return Ok(response);
            }
            catch (ArgumentException aex)
            {
                // This clause must come before the general one, which C# enforces. An
                // ArgumentException thrown anywhere in the try becomes 400 with its message, while
                // other exceptions give 500.
                LogError("TravelOrderPaymentOrderV2.CreateTravelOrderFinalPayment", aex.Message);
                return BadRequest(aex.Message);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderPaymentOrderV2.CreateTravelOrderFinalPayment", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Creates a payment order for a travel order.
        /// </summary>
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
                // Gated by the payment-order code pair, not the final-payout pair used by the
                // cash-register actions.
                if(!CanWritePaymentOrder(worker)) return Forbid();
                
                var userAcKey = UserClaimsHelper.Id(User);
                var response = _paymentOrderService.CreatePaymentOrder(travelOrderAcKey, request, userAcKey);
                
                return Ok(response);
            }
            catch (ArgumentException aex)
            {
                LogError("TravelOrderPaymentOrderV2.CreatePaymentOrder", aex.Message);
                return BadRequest(aex.Message);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderPaymentOrderV2.CreatePaymentOrder", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Returns domestic pay orders behind the payment-order read check, while the base GET on
        /// the same key uses the final-payout check.
        /// </summary>
        [HttpGet("{travelOrderAcKey}/payment-orders")]
        public ActionResult<List<TravelOrderDomesticPayOrder>> GetPaymentOrdersForTravelOrderVI(string travelOrderAcKey)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                var worker = GetWorkerFromTravelOrder(travelOrderAcKey);
                if(!CanReadPaymentOrder(worker)) return Forbid();
                
                return Ok(_paymentOrderService.GetPaymentOrdersForTravelOrderVI(travelOrderAcKey));
            }
            catch (Exception ex)
            {
                LogError("TravelOrderPaymentOrderV2.GetPaymentOrdersForTravelOrderVI", ex.Message);
                return StatusCode(500);
            }
        }

        // --- HELPERS ---

        private void LogError(string action, string message)
        {
            // Area, LogLevel and Status are fixed, so entries differ only by action, user, domain
            // and message. A 1500-character message is cut to its first 1000 characters.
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

        /// <summary>
        /// The null-conditional returns null when the manager finds no travel order, and callers
        /// treat that as a denial.
        /// </summary>
        private string GetWorkerFromTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            return travelOrder?.AcWorker;
        }

        /// <summary>
        /// A null or empty worker is denied before the auth service is asked. Otherwise
        /// IsIdentityWorker picks which of the two read codes is checked.
        /// </summary>
        private bool CanReadFinalPayoutCashRegister(string worker)
        {
            if (string.IsNullOrEmpty(worker)) return false;
            bool isIdentity = _userAuthService.IsIdentityWorker(worker);
            return isIdentity ? _userAuthService.CanRead("DENARPNSSPOTNALIZPLAC") : _userAuthService.CanRead("DENARPOTNALPOTNALIZPLAC");
        }

        /// <summary>
        /// The || short-circuits, so CanDelete is asked only when CanWrite is false for the chosen
        /// code.
        /// </summary>
        private bool CanWriteFinalPayoutCashRegister(string worker)
        {
            if (string.IsNullOrEmpty(worker)) return false;
            bool isIdentity = _userAuthService.IsIdentityWorker(worker);
            return isIdentity ? (_userAuthService.CanWrite("DENARPNSSPOTNALIZPLAC") || _userAuthService.CanDelete("DENARPNSSPOTNALIZPLAC"))
                              : (_userAuthService.CanWrite("DENARPOTNALPOTNALIZPLAC") || _userAuthService.CanDelete("DENARPOTNALPOTNALIZPLAC"));
        }

        /// <summary>
        /// Same shape as the final-payout read check, but with the payment-order code pair.
        /// </summary>
        private bool CanReadPaymentOrder(string worker)
        {
            if (string.IsNullOrEmpty(worker)) return false;
            bool isIdentity = _userAuthService.IsIdentityWorker(worker);
            return isIdentity ? _userAuthService.CanRead("DENARPNSSPOTNALLIKVID") : _userAuthService.CanRead("DENARPOTNALPOTNALLIKVID");
        }

        /// <summary>
        /// Write or delete on the chosen payment-order code grants access; a missing worker denies
        /// it.
        /// </summary>
        private bool CanWritePaymentOrder(string worker)
        {
            if (string.IsNullOrEmpty(worker)) return false;
            bool isIdentity = _userAuthService.IsIdentityWorker(worker);
            return isIdentity ? (_userAuthService.CanWrite("DENARPNSSPOTNALLIKVID") || _userAuthService.CanDelete("DENARPNSSPOTNALLIKVID"))
                              : (_userAuthService.CanWrite("DENARPOTNALPOTNALLIKVID") || _userAuthService.CanDelete("DENARPOTNALPOTNALLIKVID"));
        }
    }
}
