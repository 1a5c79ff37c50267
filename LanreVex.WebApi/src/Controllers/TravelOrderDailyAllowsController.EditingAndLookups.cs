/*
 * Exposes HTTP endpoints for the daily allowances on travel orders, along with country and
 * allowance-type lookups and allowance amount calculation. Each action hands its work to an
 * injected manager and returns either a mapped contract or the manager's result. For writes, the
 * current user's id is read from the claims and passed to the manager. A manually added allowance
 * takes its allowance number from SetDailyAllowNo and its date-hour range from the matching
 * distance record before it is stored.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Collections.Generic;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/travel-orders/daily-allows")]
    public partial class TravelOrderDailyAllowsController : PantheonController
    {
        private readonly ICountryManager _countryManager;
        private readonly ITravelOrderDailyAllowTypeManager _dailyAllowTypeManager;
        private readonly ITravelOrderDailyAllowManager _dailyAllowManager;
        private readonly ITravelOrderDistanceManager _distanceManager;
        private readonly ITravelOrderManager _travelOrderManager;

        public TravelOrderDailyAllowsController(IMapper mapper, ICountryManager countryManager, ITravelOrderDailyAllowTypeManager dailyAllowTypeManager, ITravelOrderDailyAllowManager dailyAllowManager, ITravelOrderDistanceManager distanceManager, ITravelOrderManager travelOrderManager) : base(mapper)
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
            var result = _dailyAllowManager.Get(acKey);

            return ListResult<TravelOrderDailyAllow>(result);
        }

        [HttpPost]
        public ActionResult<TravelOrderDailyAllow> AddDailyAllow(TravelOrderDailyAllow dailyAllow)
        {
            // Only manual entries are enriched and read back. Other entries go to Add with an
            // empty last argument and return a null value rather than the stored record.
            if(dailyAllow.AddManual)
            {
                dailyAllow = SetDailyAllowNo(dailyAllow);
                // A missing AnNo becomes 0 here. A distance record must exist for this key and
                // number, because its properties are read without a null check.
                var travelOrderDistance = _distanceManager.Get(dailyAllow.AcKey, dailyAllow.AnNo.GetValueOrDefault());

                // The period is always overwritten from the distance record, so any dates the
                // client sends are ignored on this path.
                dailyAllow.DateHourFrom = travelOrderDistance.AdDateHourFrom;
                dailyAllow.DateHourTo = travelOrderDistance.AdDateHourTo;

                var result = _dailyAllowManager.AddManual(dailyAllow, UserClaimsHelper.Id(User));
                // The allowance is read back using the id that AddManual returns, with 0 if that
                // id is null. The client then receives the stored state, including any server-set
                // fields.
                var response = _dailyAllowManager.Get(result.AnQId.GetValueOrDefault());
                return _mapper.Map<TravelOrderDailyAllow>(response);

            }
            _dailyAllowManager.Add(dailyAllow, UserClaimsHelper.Id(User), "");
            return null;
        }

        [HttpPut("update-daily-allow")]
        public ActionResult<TravelOrderDailyAllow> UpdateDailyAllow(TravelOrderDailyAllow dailyAllow)
        {
            _dailyAllowManager.Update(dailyAllow, UserClaimsHelper.Id(User));
            // The allowance is read back by QId after the update, so the response reflects what
            // was persisted rather than what was posted.
            return _mapper.Map<TravelOrderDailyAllow>(_dailyAllowManager.Get(dailyAllow.QId));
        }

        [HttpPut("list")]
        public ActionResult<WebApiDomain.Models.SpExecResult> UpdateDailyAllowList(IEnumerable<TravelOrderDailyAllow> dailyAllows)
        {
            // The manager's SpExecResult is returned unchanged inside a 200 response. The caller
            // must inspect it for per-row outcome.
            var result = _dailyAllowManager.Update(dailyAllows, UserClaimsHelper.Id(User));
            return Ok(result);
        }

        [HttpDelete("{qId:int}")]
        public ActionResult Delete(int qId)
        {
            _dailyAllowManager.Delete(qId, UserClaimsHelper.Id(User));
            return Ok();
        }

        [HttpGet("countries")]
        public ActionResult<IEnumerable<PaCountry>> GetCountries(string search)
        {
            var countries = _countryManager.GetFiltered(search);

            return ListResult<PaCountry>(countries);
        }

        [HttpGet]
        [Route("types")]
        public ActionResult<IEnumerable<TravelOrderDailyAllowTypeResponse>> GetDailyAllowTypes(string searchTerm)
        {
            var result = ListResult<TravelOrderDailyAllowTypeResponse>(_dailyAllowTypeManager.Get(searchTerm));
            return result;
        }

        [HttpGet]
        [Route("GetDailyAllow")]
        public ActionResult<WebApiDomain.Models.VHrSetTrvl> GetDailyAllow(string searchTerm)
        {
            var result = _dailyAllowTypeManager.GetByDailyAllow(searchTerm);
            return result;
        }

        [HttpGet]
        [Route("get-amount")]
        public ActionResult<TravelOrderDailyAllowAmount> GetDailyAllowAmount(string dailyAllow, string dateTimeFrom)
        {
            // Convert.ToDateTime parses the text using the server's current culture. It throws on
            // text it cannot parse and yields DateTime.MinValue for null.
            var dtFrom = System.Convert.ToDateTime(dateTimeFrom);
            var result = _dailyAllowTypeManager.GetDailyAllowAmount(dailyAllow, dtFrom);
            return result;
        }

        /// <summary>
        /// Sets the allowance number in place and returns the same instance. When the travel
        /// order's AcSumHours flag reads as true, the number is forced to 1. Otherwise a zero
        /// number is replaced by AnNo, so AnNo 3 gives 3. A non-zero number from the client is
        /// kept.
        /// </summary>
        private TravelOrderDailyAllow SetDailyAllowNo(TravelOrderDailyAllow dailyAllow)
        {
            var travelOrder = _travelOrderManager.Get(dailyAllow.AcKey);

            if (BooleanHelper.FlagToBoolean(travelOrder?.AcSumHours))
                dailyAllow.anDailyAllowNo = 1;
            else if (dailyAllow.anDailyAllowNo.Equals((decimal)0))
                dailyAllow.anDailyAllowNo = dailyAllow.AnNo.GetValueOrDefault();

            return dailyAllow;
        }
    }
}
