/*
 * Exposes the legs ("distances") of a travel order through the remote distances client, plus one
 * lookup on the travel orders client for the order itself. Most methods pass
 * CurrentUser.PantheonWebApiToken and their arguments straight through. The rest adjust the
 * result: they turn a null result into an empty list or zero, turn a status response into an error
 * string, and shape legs into dropdown items. GetDistances is also what the daily allowance
 * service uses to match rows to legs.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementation
{
    public class TravelOrdersDistancesService : ITravelOrdersDistancesService
    {
        private readonly IPantheonApiTravelOrderDistancesClient _pantheonApiTravelOrderDistancesClient;
        private readonly IPantheonApiTravelOrdersClient _pantheonApiTravelOrdersClient;

        public TravelOrdersDistancesService(IPantheonApiTravelOrderDistancesClient pantheonApiTravelOrdesDistancesClient,
            IPantheonApiTravelOrdersClient pantheonApiTravelOrdersClient)
        {
            _pantheonApiTravelOrderDistancesClient = pantheonApiTravelOrdesDistancesClient;
            _pantheonApiTravelOrdersClient = pantheonApiTravelOrdersClient;
        }

        public async Task<IEnumerable<TravelOrderDistance>> GetDistances(string AcKey)
        {
            // A null from the client becomes an empty list, so callers such as GetDailyAllows can
            // query the result without a null check.
            return await _pantheonApiTravelOrderDistancesClient.GetDistanceAsync(CurrentUser.PantheonWebApiToken, AcKey) ?? new List<TravelOrderDistance>();
        }

        public async Task<TravelOrderDistance> CreateNewDistance(TravelOrderDistance travelOrder)
        {

            return await _pantheonApiTravelOrderDistancesClient.AddDistanceAsync(CurrentUser.PantheonWebApiToken, travelOrder);
        }

        public async Task<TravelOrderDistance> CreateDistanceWithDailyAllow(TravelOrderDistance distance)
        {

            return await _pantheonApiTravelOrderDistancesClient.CreateDistanceWithDailyAllowAsync(CurrentUser.PantheonWebApiToken, distance);
        }

        /// <summary>
        /// The insert position is passed through as given, and this service does not check its
        /// range against the existing legs.
        /// </summary>
        public async Task<TravelOrderDistance> InsertDistance(TravelOrderDistance distance, int insertPosition)
        {
            return await _pantheonApiTravelOrderDistancesClient.InsertDistance(CurrentUser.PantheonWebApiToken, distance, insertPosition);
        }

        public async Task<TravelOrderDistance> UpdateDistance(TravelOrderDistance travelOrder)
        {
            return await _pantheonApiTravelOrderDistancesClient.UpdateDistanceAsync(CurrentUser.PantheonWebApiToken, travelOrder);
        }

		public async Task<IEnumerable<TravelOrderDistance>> UpdateDistanceList(IEnumerable<TravelOrderDistance> distances)
		{
            return await _pantheonApiTravelOrderDistancesClient.UpdateDistanceList(CurrentUser.PantheonWebApiToken, distances);
        }

		public async Task<TravelOrderDistance> GetDistance(string acKey, int ordinalNumber)
        {
            return await _pantheonApiTravelOrderDistancesClient.GetDistance(CurrentUser.PantheonWebApiToken, acKey, ordinalNumber);
        }

        public async Task<IEnumerable<PaCountry>> GetCountries(string searchTerm)
        {
            return await _pantheonApiTravelOrderDistancesClient.GetCountries(CurrentUser.PantheonWebApiToken, searchTerm);
        }

        public async Task<TravelOrderDistancePriceKm> GetDistancePriceKm(string acKey, int ordinalNumber)
        {
            return await _pantheonApiTravelOrderDistancesClient.GetDistancePriceKm(CurrentUser.PantheonWebApiToken, acKey, ordinalNumber);
        }

        public async Task<int> GetKmCounterAfter(string vehicle)
        {
            var vehicles = await _pantheonApiTravelOrderDistancesClient.GetKmCounterAfter(CurrentUser.PantheonWebApiToken, vehicle);

            // Returns 0 when the client gives back no vehicle record, or when MaxStevecKM itself
            // has no value.
            return vehicles?.MaxStevecKM ?? 0;
        }

        /// <summary>
        /// An empty string means the delete succeeded. Otherwise the client's message is returned
        /// for display. A null response throws a NullReferenceException when Status is read.
        /// </summary>
        public async Task<string> DeleteDistance(string acKey, int distanceId)
        {
            var response = (await _pantheonApiTravelOrderDistancesClient.Delete(CurrentUser.PantheonWebApiToken, acKey, distanceId));

            if (response.Status)
            {
                return string.Empty;
            }

            return response.Message;
        }

        public async Task<TravelOrder> GetTravelOrderAsync(string AcKey)
        {
            return await _pantheonApiTravelOrdersClient.GetTravelOrderAsync(CurrentUser.PantheonWebApiToken, AcKey);
        }

        /// <summary>
        /// The isSumHours flag is forwarded unchanged together with the order key, and the client's
        /// status is returned as it is.
        /// </summary>
        public async Task<StatusResponse> HandleDistancesSumHoursDa(string acKey, bool isSumHours)
        {
            return await _pantheonApiTravelOrderDistancesClient.HandleDistancesSumHoursDa(CurrentUser.PantheonWebApiToken, acKey, isSumHours);
        }
		public async Task<IEnumerable<Select2Response>> GetTravelOrderPositions(string acKey)
		{
			// Unlike GetDistances, a null list here is not replaced, so Select throws
			// ArgumentNullException. The projection is deferred and runs when the caller
			// enumerates it. For example, ordinal 2 with node "N" and city "C" becomes key "2" and
			// text "2 | N | C".
			return (await _pantheonApiTravelOrderDistancesClient.GetDistanceAsync(CurrentUser.PantheonWebApiToken, acKey)).Select(x => new Select2Response
			{
				Key = x.OrdinalNumber.ToString(),
				Value = $"{x.OrdinalNumber} | {x.Node} | {x.City}"
			});;
		}
    }
}
