/*
 * Decides whether an expense may be copied into a target travel order. It loads that order and
 * checks whether its worker is the identity worker, which selects one of two permission keys.
 * Write or delete rights on the selected key are enough.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using static LanreVex.WebApi.Helpers.UserClaimsHelper;

namespace LanreVex.WebApi.Controllers
{
    public partial class TravelOrderExpensesController : PantheonController
    {
        /// <summary>
        /// Serves both the worker identity check and the permission checks.
        /// </summary>
        private readonly IUserAuthV2Service _userAuthService;

        private bool CanCopyExpense(string toTravelOrderKey)
        {
            // The target order is looked up by key, and its AcWorker field feeds the identity
            // check.
            var toTravelOrder = _travelOrderManager.Get(toTravelOrderKey);
            bool isIdentityWorker = _userAuthService.IsIdentityWorker(toTravelOrder.AcWorker);

            // When the order's worker is not the identity worker, the first key is checked;
            // otherwise the second key below is used.
            if (!isIdentityWorker)
            {
                return _userAuthService.CanWrite("DENARPOTNALWIZCOPYEXT") || _userAuthService.CanDelete("DENARPOTNALWIZCOPYEXT");
            }

            return _userAuthService.CanWrite("DENARPNSSWIZCOPYEXT") || _userAuthService.CanDelete("DENARPNSSWIZCOPYEXT");
        }
    }
}
