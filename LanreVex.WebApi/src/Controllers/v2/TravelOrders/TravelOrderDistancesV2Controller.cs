/*
 * Exposes HTTP endpoints under api/v2/travel-orders/distances that add, update and insert distance
 * entries of a travel order. Each action first loads the distance's travel order by AcKey and
 * checks write permission through HasDocTypeAuth. If that check fails, it answers 403 before any
 * change is made; otherwise it hands the distance and the caller's id from the claims to the
 * distance service. Any exception, including one thrown during the permission lookup, is logged
 * through LogError and turned into a bare 500 with no body.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using static LanreVex.WebApi.Contracts.Enums.Permissions;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Controllers.v2.TravelOrders
{
    [Authorize]
    [ApiController]
    [Route("api/v2/travel-orders/distances")]
    public class TravelOrderDistancesV2Controller : ControllerBase
    {
        private readonly ITravelOrderDistanceV2Service _travelOrderDistanceV2;
        private readonly ILogger<TravelOrderDistancesV2Controller> _logger;
        private readonly IUserAuthV2Service _userAuthService;
        /// <summary>
        /// Used in this class only to load travel orders so their document type and worker can be
        /// checked for permissions.
        /// </summary>
        private readonly ITravelOrderManager _travelOrderManager;

        public TravelOrderDistancesV2Controller(ITravelOrderDistanceV2Service travelOrderDistanceV2,
            ILogger<TravelOrderDistancesV2Controller> logger,
            IUserAuthV2Service userAuthService,
            ITravelOrderManager travelOrderManager)
        {
            _travelOrderDistanceV2 = travelOrderDistanceV2;
            _logger = logger;
            _userAuthService = userAuthService;
            _travelOrderManager = travelOrderManager;
        }

        [HttpPost]
        public ActionResult<TravelOrderDistance> CreateDistanceWithDailyAllow(
            TravelOrderDistance distance)
        {
            try
            {
                if (!CanUpdate(distance.AcKey))
                    return Forbid();

                // The service's result is returned as the response body through the implicit
                // ActionResult conversion.
                return _travelOrderDistanceV2.AddNewDistanceWithDailyAllow(distance, UserClaimsHelper.Id(User));
            }
            catch (Exception ex)
            {
                LogError("TravelOrderDistancesV2.CreateDistanceWithDailyAllow", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPut]
        public ActionResult<TravelOrderDistance> UpdateDistance(TravelOrderDistance distance)
        {
            try
            {
                if (!CanUpdate(distance.AcKey))
                    return Forbid();

                var updatedDistance = _travelOrderDistanceV2.UpdateDistance(distance, UserClaimsHelper.Id(User));
                
                // The service takes a list, so the single updated distance is wrapped in a
                // one-item list; the same object is returned afterwards.
                _travelOrderDistanceV2.ProcessDistanceAddress(new List<TravelOrderDistance> { updatedDistance });
                
                return updatedDistance;
            }
            catch (Exception ex)
            {
                LogError("TravelOrderDistancesV2.UpdateDistance", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPost("insert-distance/{insertPosition}")]
        public ActionResult<TravelOrderDistance> InsertDistance(int insertPosition, 
            TravelOrderDistance distance)
        {
            try
            {
                if (!CanUpdate(distance.AcKey))
                    return Forbid();

                // insertPosition comes straight from the route and is passed on unchecked; the
                // service decides what a position means.
                return _travelOrderDistanceV2.InsertDistance(insertPosition, distance, UserClaimsHelper.Id(User));
            }
            catch (Exception ex)
            {
                LogError("TravelOrderDistancesV2.InsertDistance", ex.Message);
                return StatusCode(500);
            }
        }

        #region Private Methods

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

        #endregion

        #region Permissions

        private bool HasDocTypeAuth(string docType, string worker, PermissionLevel level)
        {
            // First route: the caller needs read access on this permission key, the worker must be
            // null or not the caller's identity, and the doc type is checked at the ordinary level
            // mapped from the requested level.
            if (_userAuthService.CanRead("DENARPOTNAL") &&
                (worker == null || !_userAuthService.IsIdentityWorker(worker)) &&
                _userAuthService.HasDocTypePermission(docType, _userAuthService.ToDocTypePermissionLevel(level)))
                return true;
            // Second route: for the caller's own orders (or a null worker), a different key is
            // required and the doc type is checked at the owner level, so a null worker may pass
            // through either route.
            if (_userAuthService.CanRead("DENARPNSS") &&
                (worker == null || _userAuthService.IsIdentityWorker(worker)) &&
                _userAuthService.HasDocTypePermission(docType, _userAuthService.ToDocTypePermissionOwnerLevel(level)))
                return true;
            return false;
        }

        /// <summary>
        /// Same lookup as CanUpdate, but it checks the Read level.
        /// </summary>
        private bool CanRead(string acKey)
        {
            var travelOrder = _travelOrderManager.Get(acKey);
            return HasDocTypeAuth(travelOrder.AcDocType, travelOrder.AcWorker, PermissionLevel.Read);
        }

        private bool CanUpdate(string acKey)
        {
            var travelOrder = _travelOrderManager.Get(acKey);
            return HasDocTypeAuth(travelOrder.AcDocType, travelOrder.AcWorker, PermissionLevel.Write);
        }

        private bool CanDelete(string acKey)
        {
            var travelOrder = _travelOrderManager.Get(acKey);
            return HasDocTypeAuth(travelOrder.AcDocType, travelOrder.AcWorker, PermissionLevel.Delete);
        }

        #endregion
    }
}
