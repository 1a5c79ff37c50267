/*
 * Exposes daily-allowance endpoints on this partial controller. Each action forwards its input to
 * _dailyAllowManager and returns either the manager's result or an empty OK.
 */
using System;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using static LanreVex.WebApi.Helpers.UserClaimsHelper;

namespace LanreVex.WebApi.Controllers
{
    public partial class TravelOrderDailyAllowsController : PantheonController
    {

        [HttpPost("recalculate")]
        public ActionResult RecalculateDailyAllow(TravelOrderDailyAllow dailyAllow)
        {
            // The allowance is passed to Add with the caller's id from the request claims and the
            // allowance's own Country, and null as the last argument.
            _dailyAllowManager.Add(dailyAllow, User.Id(), dailyAllow.Country, null);
            return Ok();
        }

        [HttpGet, Route("day-limit")]
        public ActionResult<TravelOrderDailyAllowDayLimit> GetDayLimit(string acKey, int anNo)
        {
            // The manager's value becomes the response body through the implicit conversion to
            // ActionResult.
            return _dailyAllowManager.GetDayLimit(acKey, anNo);
        }

        [HttpGet, Route("max")]
        public ActionResult<TravelOrderDailyAllowMax> GetMaxDailyAllow(string acKey, int anNo)
        {
            return _dailyAllowManager.GetMaxDailyAllow(acKey, anNo);
        }
    }
}
