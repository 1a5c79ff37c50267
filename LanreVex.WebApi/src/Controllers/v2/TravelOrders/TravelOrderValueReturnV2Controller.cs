/*
 * Serves value returns attached to a travel order: listing them, loading default data for a new
 * one, listing usable document types and creating one. Every endpoint first rejects an empty key,
 * then loads the travel order to find its worker and checks the caller's cash register rights for
 * that worker. The three lookups need read rights and creation needs write or delete rights. Only
 * after that check passes is the work handed to ITravelOrderValueReturnV2Service. Exceptions are
 * logged with a message capped at 1000 characters and mapped to 400 or 500.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;

namespace LanreVex.WebApi.Controllers.v2.TravelOrders
{
    [Authorize]
    [ApiController]
    [Route("api/v2/travel-orders/value-returns")]
    public class TravelOrderValueReturnV2Controller : ControllerBase
    {
        private readonly ITravelOrderValueReturnV2Service _valueReturnService;
        private readonly ILogger<TravelOrderValueReturnV2Controller> _logger;
        private readonly IUserAuthV2Service _userAuthService;
        private readonly ITravelOrderManager _travelOrderManager;

        public TravelOrderValueReturnV2Controller(
            ITravelOrderValueReturnV2Service valueReturnService,
            ILogger<TravelOrderValueReturnV2Controller> logger,
            IUserAuthV2Service userAuthService,
            ITravelOrderManager travelOrderManager)
        {
            _valueReturnService = valueReturnService;
            _logger = logger;
            _userAuthService = userAuthService;
            _travelOrderManager = travelOrderManager;
        }

        [HttpGet("{travelOrderAcKey}")]
        public ActionResult<List<TravelOrderValueReturn>> GetTravelOrderValueReturns(string travelOrderAcKey)
        {
            try
            {
                // Checked before the travel order lookup, so an empty key never reaches the
                // manager.
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                // Get worker from travel order
                var travelOrder = GetWorkerFromTravelOrder(travelOrderAcKey);
                // The variable holds only the worker code; when no order matches, it is null, the
                // check fails and the caller gets 403 rather than 404.
                if (!CanReadAdvancePaymentCashRegister(travelOrder))
                {
                    return Forbid();
                }

                // The service is called only after the read check passes, and its list is returned
                // as-is with 200.
                List<TravelOrderValueReturn> valueReturns = _valueReturnService.GetTravelOrderValueReturns(travelOrderAcKey);
                return Ok(valueReturns);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderValueReturnV2.GetTravelOrderValueReturns", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// The currency comes from the query string and stays null when omitted; the service
        /// receives it exactly as given.
        /// </summary>
        [HttpGet("{travelOrderAcKey}/default-data")]
        public ActionResult<TravelOrderValueReturnDefaultDataResponse> GetTravelOrderValueReturnDefaultData(string travelOrderAcKey, [FromQuery] string currency = null)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                // Get worker from travel order
                var travelOrder = GetWorkerFromTravelOrder(travelOrderAcKey);
                if (!CanReadAdvancePaymentCashRegister(travelOrder))
                {
                    return Forbid();
                }

                TravelOrderValueReturnDefaultDataResponse defaultData = _valueReturnService.GetTravelOrderValueReturnDefaultData(travelOrderAcKey, currency);
                return Ok(defaultData);
            }
            catch (ArgumentException ex)
            {
                LogError("TravelOrderValueReturnV2.GetTravelOrderValueReturnDefaultData", ex.Message);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderValueReturnV2.GetTravelOrderValueReturnDefaultData", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpGet("{travelOrderAcKey}/document-types")]
        public ActionResult<CashRegisterDocumentTypeLookupResponse> GetValueReturnDocumentTypesForTravelOrder(string travelOrderAcKey)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                // Get worker from travel order
                var travelOrder = GetWorkerFromTravelOrder(travelOrderAcKey);
                if (!CanReadAdvancePaymentCashRegister(travelOrder))
                {
                    return Forbid();
                }

                CashRegisterDocumentTypeLookupResponse documentTypes = _valueReturnService.GetValueReturnDocumentTypesForTravelOrder(travelOrderAcKey);
                return Ok(documentTypes);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderValueReturnV2.GetValueReturnDocumentTypesForTravelOrder", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPost("{travelOrderAcKey}")]
        public ActionResult<CreateTravelOrderValueReturnResponse> CreateTravelOrderValueReturn(string travelOrderAcKey, [FromBody] CreateTravelOrderValueReturnRequest request)
        {
            try
            {
                if (string.IsNullOrEmpty(travelOrderAcKey))
                {
                    return BadRequest("Travel order AcKey is required");
                }

                // Get worker from travel order
                var travelOrder = GetWorkerFromTravelOrder(travelOrderAcKey);
                // Creation needs write or delete rights, which is stricter than the read rights
                // used by the GET endpoints.
                if (!CanWriteAdvancePaymentCashRegister(travelOrder))
                {
                    return Forbid();
                }

                // The creating user's id is taken from the claims, not from the request body.
                int currentUserId = UserClaimsHelper.Id(User);
                CreateTravelOrderValueReturnResponse result = _valueReturnService.CreateTravelOrderValueReturn(travelOrderAcKey, request, currentUserId);
                return Ok(result);
            }
            catch (ArgumentException ex)
            {
                LogError("TravelOrderValueReturnV2.CreateTravelOrderValueReturn", ex.Message);
                return BadRequest(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                LogError("TravelOrderValueReturnV2.CreateTravelOrderValueReturn", ex.Message);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                LogError("TravelOrderValueReturnV2.CreateTravelOrderValueReturn", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// The message is cut to its first 1000 characters, so a 1500-character exception message
        /// is logged as characters 0 to 999, while shorter messages pass whole.
        /// </summary>
        private void LogError(string action, string message)
        {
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
        /// Returns the order's AcWorker, or null when the manager finds no order, which both
        /// permission checks treat as denied.
        /// </summary>
        private string GetWorkerFromTravelOrder(string travelOrderAcKey)
        {
            var travelOrder = _travelOrderManager.Get(travelOrderAcKey);
            return travelOrder?.AcWorker;
        }

        /// <summary>
        /// An empty worker means no read access. Otherwise IsIdentityWorker decides which of two
        /// permission keys is checked: "DENARPNSSPOTNALAKONTPN" when it is true,
        /// "DENARPOTNALPOTNALAKONTPN" when false.
        /// </summary>
        private bool CanReadAdvancePaymentCashRegister(string worker)
        {
            if (string.IsNullOrEmpty(worker))
            {
                return false;
            }

            bool isIdentityWorker = _userAuthService.IsIdentityWorker(worker);
            if (!isIdentityWorker)
            {
                return _userAuthService.CanRead("DENARPOTNALPOTNALAKONTPN");
            }

            return _userAuthService.CanRead("DENARPNSSPOTNALAKONTPN");
        }

        /// <summary>
        /// Uses the same key choice as the read check, but grants access when the caller can either
        /// write or delete under that key; an empty worker is always denied.
        /// </summary>
        private bool CanWriteAdvancePaymentCashRegister(string worker)
        {
            if (string.IsNullOrEmpty(worker))
            {
                return false;
            }

            bool isIdentityWorker = _userAuthService.IsIdentityWorker(worker);
            if (!isIdentityWorker)
            {
                return _userAuthService.CanWrite("DENARPOTNALPOTNALAKONTPN") ||
                       _userAuthService.CanDelete("DENARPOTNALPOTNALAKONTPN");
            }

            return _userAuthService.CanWrite("DENARPNSSPOTNALAKONTPN") ||
                   _userAuthService.CanDelete("DENARPNSSPOTNALAKONTPN");
        }
    }
}
