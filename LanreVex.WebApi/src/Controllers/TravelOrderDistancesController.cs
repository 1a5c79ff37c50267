/*
 * Serves HTTP endpoints that read, add, insert, update and delete the distance rows of a travel
 * order keyed by acKey, handing storage to injected managers and mapping results with AutoMapper.
 * Distance writes also keep the order's daily allowance records in step. create-distance-da adds a
 * default allowance next to the new distance. The private Update path reads allowances before
 * saving, aligns their dates to the distance, and re-adds the changed ones only after the manager
 * reports success. The sum-hours endpoint deletes every allowance of the order and rebuilds them
 * by running Update over all distances or over the newest distance per country.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/travel-orders/distances")]
    public class TravelOrderDistancesController : PantheonController
    {
        private readonly ITravelOrderDistanceManager _distanceManager;
        private readonly ITravelOrderDistancePriceManager _travelOrderDistancePriceManager;
        private readonly ITravelOrderDisanceCounterAfterManager _travelOrderDisanceCounterAfterManager;
        private readonly ISubjectManager _subjectManager;
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly ITravelOrderDailyAllowManager _travelOrderDailyAllowManager;
        /// <summary>
        /// Used only by InsertDistance to record failures; the other endpoints let exceptions
        /// propagate.
        /// </summary>
        private readonly ILogger<AuthenticationController> _logger;

        public TravelOrderDistancesController(
            IMapper mapper,
            ITravelOrderDistanceManager distanceManager,
            ITravelOrderDistancePriceManager travelOrderDistancePriceManager,
            ITravelOrderDisanceCounterAfterManager travelOrderDisanceCounterAfterManager,
            ISubjectManager subjectManager,
            ITravelOrderManager travelOrderManager,
            ITravelOrderDailyAllowManager travelOrderDailyAllowManager,
            ILogger<AuthenticationController> logger
            ) : base(mapper)
        {
            _distanceManager = distanceManager;
            _travelOrderDistancePriceManager = travelOrderDistancePriceManager;
            _travelOrderDisanceCounterAfterManager = travelOrderDisanceCounterAfterManager;
            _subjectManager = subjectManager;
            _travelOrderManager = travelOrderManager;
            _travelOrderDailyAllowManager = travelOrderDailyAllowManager;
            _logger = logger;
        }

        [HttpGet("{acKey}")]
        public ActionResult<IEnumerable<TravelOrderDistance>> GetDistances(string acKey)
        {
            var distances = _distanceManager.Get(acKey).ToList();
            return _mapper.Map<List<TravelOrderDistance>>(distances);
        }

        [HttpGet("{acKey}/{ordinalNumber}")]
        public ActionResult<TravelOrderDistance> GetDistance(string acKey, int ordinalNumber) {
            return ItemResult<TravelOrderDistance>(_distanceManager.Get(acKey, ordinalNumber));
        }

        [HttpGet("GetPriceKm/{acKey}/{ordinalNumber}")]
        public ActionResult<TravelOrderDistancePriceKm> GetDistancePriceKM(string acKey, int ordinalNumber)
        {
            // A missing price record is not an error here: each of the three fields falls back to
            // its type's default, so the caller always receives an object.
            var priceKM = _travelOrderDistancePriceManager.Get(acKey, ordinalNumber);
            var distance = new TravelOrderDistancePriceKm()
            {
                anLimitPriceKM = priceKM?.anLimitPriceKM ?? default,
                anPrice500KM = priceKM?.anPrice500KM ?? default,
                anPriceKM = priceKM?.anPriceKM ?? default,
            };
            return distance;
        }

        [HttpGet("GetKmCounterAfter/{vehicle}")]
        public ActionResult<KmCounterAfter> GetKmCounterAfter(string vehicle)
        {
            return _travelOrderDisanceCounterAfterManager.Get(vehicle);
        }

        [HttpPost]
        public ActionResult<SpExecResult> AddDistance(TravelOrderDistance distance)
        {
            // Node arrives holding a subject id and is looked up before the order so it can be
            // rewritten into a display string.
            var subject = _subjectManager.GetById(distance.Node);
            var travelOrder = _travelOrderManager.Get(distance.AcKey);

            if (subject is not null)
            {
                // Builds a fixed-width field of subject padded to 30, city to 40 and country to 30
                // characters, so 100 characters when each value fits; PadRight never truncates, so
                // a 45-character city pushes the country along. If no subject matches, Node is
                // stored as sent.
                distance.Node = subject.AcSubject.PadRight(30, ' ') + subject.AcCity.PadRight(40, ' ') + subject.AcCountry.PadRight(30, ' ');
            }

            // Unlike the other add paths, this one passes an empty worker, true and no position,
            // and returns the manager's result unmapped.
            var badge = _distanceManager.Add(distance, UserClaimsHelper.Id(User), travelOrder.AcDocType, string.Empty, true, null);
            return Ok(badge);
        }

        [HttpPost("create-distance-da")]
        public ActionResult<TravelOrderDistance> CreateDistanceWithDailyAllow(TravelOrderDistance distance)
        {
            // The allowance is built from the incoming distance before saving, so its AnNo is the
            // client-supplied OrdinalNumber, and it is added only after the distance exists.
            var dailyAllow = CreateDistanceDefaultDailyAllow(distance);
            var acDocType = _travelOrderManager.Get(distance.AcKey).AcDocType;
            var acWorker = _travelOrderManager.Get(distance.AcKey).AcWorker;

            _distanceManager.Add(distance, UserClaimsHelper.Id(User), acDocType, acWorker, false, null);
            if (!dailyAllow.AddManual)
            {
                _travelOrderDailyAllowManager.Add(dailyAllow, UserClaimsHelper.Id(User), string.Empty);
            }
            // Returns the row with the highest AnNo, which is taken to be the one just added; an
            // empty list yields a null result.
            var result = _distanceManager.Get(distance.AcKey).OrderByDescending(x => x.AnNo).FirstOrDefault();

            return _mapper.Map<TravelOrderDistance>(result);
        }

        [HttpPost("insert-distance/{insertPosition}")]
        public ActionResult<TravelOrderDistance> InsertDistance(int insertPosition, TravelOrderDistance distance)
        {
            try
            {
                // Rejects a missing body or a position below 1 before any manager is called.
                if (distance == null || insertPosition <= 0)
                {
                    return null;
                }
                
                var acDocType = _travelOrderManager.Get(distance.AcKey).AcDocType;
                var acWorker = _travelOrderManager.Get(distance.AcKey).AcWorker;
                // MovePositions runs before Add with the same insertPosition, and the new row is
                // then read back by that position; nothing here reverses the move if Add later
                // throws.
                _distanceManager.MovePositions(distance.AcKey, insertPosition);

                _distanceManager.Add(distance, UserClaimsHelper.Id(User), acDocType, acWorker, false, insertPosition);
                var result = _distanceManager.Get(distance.AcKey, insertPosition);

                return _mapper.Map<TravelOrderDistance>(result);
            }
            catch (Exception ex)
            {
                // The message is cut to its first 1000 characters before logging, and the caller
                // only sees a bare 500.
                _logger.LogError(new LogModelOut
                {
                    Action = nameof(InsertDistance),
                    Area = (int)LogAreaType.HR,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message.Length > 1000 ? ex.Message.Substring(0, 1000) : ex.Message,
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User),
                });
                return StatusCode(500);
            }
        }

        [HttpPut]
        public ActionResult<TravelOrderDistance> UpdateDistance(TravelOrderDistance distance)
        {
            return Update(distance);           
        }

        /// <summary>
        /// Each distance goes through Update; since the sum-hours endpoint has already deleted all
        /// allowances, every successfully updated distance gets one fresh default allowance.
        /// </summary>
        private void HandleSumHoursOff(string acKey)
        {
            var distances = _distanceManager.Get(acKey).ToList();
            foreach (var distance in distances)
            {
                Update(_mapper.Map<TravelOrderDistance>(distance));
            }
        }

        private void HandleSumHoursOn(string acKey)
        {
            // Walks distances newest first and updates only the first one seen per AcCountry. For
            // AnNo 1 SI, 2 AT, 3 SI it updates 3 and 2 and skips 1, giving one allowance per
            // country.
            var distances = _distanceManager.Get(acKey).OrderByDescending(x => x.AnNo).ToList();
            var countries = new List<string>();
            
            foreach (var distance in distances)
            {
                if (!countries.Contains(distance.AcCountry))
                {
                    Update(_mapper.Map<TravelOrderDistance>(distance));
                    countries.Add(distance.AcCountry);
                }
            }
        }

        /// <summary>
        /// Allowances must be read before the distance is saved, because GetDistanceDailyAllows
        /// compares their stored dates with the incoming ones.
        /// </summary>
        private TravelOrderDistance Update(TravelOrderDistance distance)
        {
            // get distance daily allows before update
            var beforeUpdate = GetDistanceDailyAllows(distance).ToList();

            var updateResult = _distanceManager.Update(distance, UserClaimsHelper.Id(User));
            var updatedDistance = _distanceManager.Get(distance.AcKey, distance.OrdinalNumber.Value);

            // Success means a non-empty AcCode, a non-zero AnNo and no Error; on any failure no
            // allowance is re-added, but the reloaded distance is still returned.
            if (!string.IsNullOrEmpty(updateResult.AcCode) && updateResult.AnNo.Value != 0 && string.IsNullOrEmpty(updateResult.Error))
            {
                foreach (var beforeDA in beforeUpdate)
                {
                    // AddManual is set by GetDistanceDailyAllows: true means the allowance's dates
                    // already match and it is left as stored, false means it is re-added with the
                    // updated distance's country.
                    if (!beforeDA.AddManual)
                    {
                        _travelOrderDailyAllowManager.Add(beforeDA, UserClaimsHelper.Id(User), updatedDistance.AcCountry);
                    }
                }
            }

            return _mapper.Map<TravelOrderDistance>(updatedDistance);
        }

        [HttpPut("list")]
        public ActionResult<IEnumerable<TravelOrderDistance>> UpdateDistancesList(IEnumerable<TravelOrderDistance> distances)
        {
            // Items are updated one by one through the same path as a single update; a failing
            // item does not stop or undo the others.
            var result = new List<TravelOrderDistance>();
            foreach (var distance in distances)
            {
                var item = Update(distance);
                result.Add(item);
            }
            return result;
        }

        [HttpDelete("{acKey}/{ordinalNumber}")]
        public ActionResult<StatusResponse> Delete(string acKey, int ordinalNumber)
        {
            // The response carries only the manager's Error text as Message, so a failed delete is
            // visible to the caller through that field alone.
            var result = _distanceManager.Delete(acKey, ordinalNumber, UserClaimsHelper.Id(User));
            return new StatusResponse
            { 
                Message = result.Error,
            };
        }

        private LanreVex.WebApi.Contracts.TravelOrderDailyAllow CreateDistanceDefaultDailyAllow(TravelOrderDistance distance)
        {
            // Copies key, ordinal number, country and date range from the distance with AddManual
            // false, so every caller treats it as an allowance to add.
            return new LanreVex.WebApi.Contracts.TravelOrderDailyAllow
            {
                AcKey = distance.AcKey,
                AnNo = distance.OrdinalNumber,
                Country = distance.Country,
                CZakonodaja = "SI",
                DateHourFrom = distance.DateHourFrom,
                DateHourTo = distance.DateHourTo,
                AddManual = false
            };
        }

        /// <summary>
        /// AddManual doubles as a skip flag here. Each stored allowance starts as true and flips to
        /// false when either date differs from the distance, taking the distance's date. For
        /// example, allowance 08:00–16:00 and distance 08:00–18:00 becomes 08:00–18:00 and is
        /// queued for re-adding.
        /// </summary>
        private List<LanreVex.WebApi.Contracts.TravelOrderDailyAllow> GetDistanceDailyAllows(TravelOrderDistance distance)
        {
            var result = _mapper.Map<List<LanreVex.WebApi.Contracts.TravelOrderDailyAllow>>(_travelOrderDailyAllowManager.GetByDistance(distance.AcKey, distance.OrdinalNumber.Value).ToList());

            foreach (var item in result)
            {
                item.AddManual = true;
                if (item.DateHourFrom != distance.DateHourFrom)
                {
                    item.DateHourFrom = distance.DateHourFrom;
                    item.AddManual = false;
                }
                if (item.DateHourTo != distance.DateHourTo)
                {
                    item.DateHourTo = distance.DateHourTo;
                    item.AddManual = false;
                }
            }

            // With no stored allowances, a default one is returned so a successful update always
            // creates at least one.
            if (!result.Any())
            {
                var defaultDailyAllow = CreateDistanceDefaultDailyAllow(distance);
                result.Add(defaultDailyAllow);
            }

            return result;
        }

        [HttpGet("handle-distance-sumhours-da/{acKey}/{isSumHours}")]
        public ActionResult<StatusResponse> HandleSumHoursDistanceDailyAllows(string acKey, bool isSumHours)
        {
            // An empty key returns NotOk before anything is deleted.
            if (string.IsNullOrEmpty(acKey))
            {
                return StatusResponse.NotOk();
            }
            // Deleting first makes GetDistanceDailyAllows find nothing during the rebuild, so each
            // updated distance receives a new default allowance instead of its old ones.
            _travelOrderDailyAllowManager.DeleteAll(acKey, UserClaimsHelper.Id(User));

            if (isSumHours)
            {
                HandleSumHoursOn(acKey);
            }
            else
            {
                HandleSumHoursOff(acKey);
            }
            return StatusResponse.Ok();
        }
    }
}
