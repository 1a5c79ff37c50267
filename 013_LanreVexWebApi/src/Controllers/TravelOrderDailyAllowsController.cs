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
    [Route("api/v1/travel-orders/daily-allows")]
    public class TravelOrderDailyAllowsController : PantheonController
    {
        private readonly ICountryManager _countryManager;

        private readonly ITravelOrderDailyAllowTypeManager _dailyAllowTypeManager;
        private readonly ITravelOrderDailyAllowManager _dailyAllowManager;

        private readonly ITravelOrderDistanceManager _distanceManager;

        private readonly ITravelOrderManager _travelOrderManager;

        public TravelOrderDailyAllowsController(
            IMapper mapper,
            ICountryManager countryManager,
            ITravelOrderDailyAllowTypeManager dailyAllowTypeManager,
            ITravelOrderDailyAllowManager dailyAllowManager,
            ITravelOrderDistanceManager distanceManager,
            ITravelOrderManager travelOrderManager) : base(mapper)
        {
            _countryManager = countryManager;
            _dailyAllowTypeManager = dailyAllowTypeManager;
            _dailyAllowManager = dailyAllowManager;
            _distanceManager = distanceManager;
            _travelOrderManager = travelOrderManager;
        }

        [HttpGet]
        public ActionResult<IEnumerable<TravelOrderDailyAllow>> GetDailyAllows(string acKey)
        {
            return ListResult(_dailyAllowManager.Get(acKey));
        }

        [HttpPost]
        public ActionResult<TravelOrderDailyAllow> AddDailyAllow(TravelOrderDailyAllow dailyAllow)
        {
            if (dailyAllow.AddManual)
            {
                dailyAllow = SetDailyAllowNo(dailyAllow);

                VRwTrvlItem travelOrderItemDistance = _distanceManager.Get(dailyAllow.AcKey, dailyAllow.AnNo.GetValueOrDefault());
                dailyAllow.DateHourFrom = travelOrderItemDistance.AdDateHourFrom;
                dailyAllow.DateHourTo = travelOrderItemDistance.AdDateHourTo;


                SpExecResult execResult = _dailyAllowManager.AddManual(dailyAllow, Id(User));
                var added = _dailyAllowManager.Get(execResult.AnQId.GetValueOrDefault());
                return _mapper.Map<TravelOrderDailyAllow>(added);
            }

            _dailyAllowManager.Add(dailyAllow, Id(User), "", null);

            return null;
        }

        [HttpPost("recalculate")]
        public ActionResult RecalculateDailyAllow(TravelOrderDailyAllow dailyAllow)
        {
            _dailyAllowManager.Add(dailyAllow, Id(User), dailyAllow.Country, null);
            return Ok();
        }

        [HttpPut, Route("update-daily-allow")]
        public ActionResult<TravelOrderDailyAllow> UpdateDailyAllow(Contracts.TravelOrderDailyAllow dailyAllow)
        {

            _dailyAllowManager.Update(dailyAllow, Id(User));
            return _mapper.Map<TravelOrderDailyAllow>(_dailyAllowManager.Get(dailyAllow.QId));
        }
        [HttpPut("list")]
        public ActionResult<SpExecResult> UpdateDailyAllowList(IEnumerable<TravelOrderDailyAllow> dailyAllows)
        {
            SpExecResult result = _dailyAllowManager.Update(dailyAllows, Id(User));
            return Ok(result);
        }

        [HttpDelete, Route("{qId:int}")]
        public ActionResult Delete(int qId)
        {
            _dailyAllowManager.Delete(qId, Id(User));
            return Ok();
        }
        [HttpGet("countries")]
        public ActionResult<IEnumerable<PaCountry>> GetCountries(string search)
        {
            return ListResult(_countryManager.GetFiltered(search));
        }

        [HttpGet, Route("types")]
        public ActionResult<IEnumerable<TravelOrderDailyAllowTypeResponse>> GetDailyAllowTypes(string searchTerm)
        {
            var dailyAllowTypes = ListResult(_dailyAllowTypeManager.Get(searchTerm));
            return dailyAllowTypes;
        }

        [HttpGet, Route("GetDailyAllow")]
        public ActionResult<VHrSetTrvl> GetDailyAllow(string searchTerm)
        {
            VHrSetTrvl dailyAllow = _dailyAllowTypeManager.GetByDailyAllow(searchTerm);
            return dailyAllow;
        }
        [HttpGet, Route("get-amount")]
        public ActionResult<TravelOrderDailyAllowAmount> GetDailyAllowAmount(string dailyAllow, string dateTimeFrom)
        {
            DateTime dateFrom = Convert.ToDateTime(dateTimeFrom);
            var type = _dailyAllowTypeManager.GetDailyAllowAmount(dailyAllow, dateFrom);
            return type;
        }

        [HttpGet, Route("day-limit")]
        public ActionResult<TravelOrderDailyAllowDayLimit> GetDayLimit(string acKey, int anNo)
        {
            return _dailyAllowManager.GetDayLimit(acKey, anNo);
        }

        [HttpGet, Route("max")]
        public ActionResult<TravelOrderDailyAllowMax> GetMaxDailyAllow(string acKey, int anNo)
        {
            return _dailyAllowManager.GetMaxDailyAllow(acKey, anNo);
        }

        private TravelOrderDailyAllow SetDailyAllowNo(TravelOrderDailyAllow dailyAllow)
        {
            var travelOrder = _travelOrderManager.Get(dailyAllow.AcKey);
            if (BooleanHelper.FlagToBoolean(travelOrder?.AcSumHours))
            {
                dailyAllow.anDailyAllowNo = 1;
            }
            else if (dailyAllow.anDailyAllowNo.Equals(0m))
            {
                dailyAllow.anDailyAllowNo = dailyAllow.AnNo.GetValueOrDefault();
            }
            return dailyAllow;
        }
    }
}
