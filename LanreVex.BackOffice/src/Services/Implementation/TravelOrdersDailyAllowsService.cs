using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementation
{
    /// <summary>
    /// Builds daily allowance rows for a travel order from the order's distance legs and the
    /// company's system parameters, and sends them to the remote client for adding, updating and
    /// deleting.
    /// </summary>
    public class TravelOrdersDailyAllowsService : ITravelOrdersDailyAllowsService
    {
        private readonly IPantheonApiTravelOrdersDailyAllowsClient _pantheonApiTravelOrdersDailyAllowsClient;
        private readonly ISubjectsService _subjectsService;
        private readonly ITravelOrdersDistancesService _travelOrdersDistancesService;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;

        public TravelOrdersDailyAllowsService(IPantheonApiTravelOrdersDailyAllowsClient pantheonApiTravelOrdersDailyAllowsClient,
            ISubjectsService subjectsService,
            ITravelOrdersDistancesService travelOrdersDistancesService,
            IPantheonApiSysParamClient pantheonApiSysParamClient,
            IPantheonApiCountryClient pantheonApiCountryClient)
        {
            _pantheonApiTravelOrdersDailyAllowsClient = pantheonApiTravelOrdersDailyAllowsClient;
            _subjectsService = subjectsService;
            _travelOrdersDistancesService = travelOrdersDistancesService;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiCountryClient = pantheonApiCountryClient;
        }
        public async Task<IEnumerable<TravelOrderDailyAllow>> GetDailyAllows(string AcKey)
        {
            // The "as" cast gives null both for a null result and for any result that is not a
            // List, and both cases fall back to an empty list.
            var dailyAllows = (await _pantheonApiTravelOrdersDailyAllowsClient.GetDailyAllows(CurrentUser.PantheonWebApiToken, AcKey)) as List<TravelOrderDailyAllow>;

            if (dailyAllows == null) dailyAllows = new List<TravelOrderDailyAllow>();

            IEnumerable<TravelOrderDistance> distances = await _travelOrdersDistancesService.GetDistances(AcKey);

            for (int i = 0; i < dailyAllows.Count(); i++)
            {
                // A row matches the first leg whose OrdinalNumber equals the row's AnNo. Rows with
                // no matching leg are returned unchanged.
                var distance = distances.Where(x => x.OrdinalNumber == dailyAllows[i].AnNo).FirstOrDefault();

                // Every row with a matching leg is replaced by a copy refreshed from its leg, so dates,
                // numbers and country come from the legs rather than stored values.
                if (distance != null) dailyAllows[i] = await CreateWithDistance(distance, dailyAllows[i]);
            }

            return dailyAllows;
        }

        public async Task<TravelOrderDailyAllow> CreateNewDailyAllow(TravelOrderDailyAllow travelOrderDailyAllow)
        {
            return await _pantheonApiTravelOrdersDailyAllowsClient.AddDailyAllow(CurrentUser.PantheonWebApiToken, travelOrderDailyAllow);
        }

        public async Task<IEnumerable<TravelOrderDailyAllowTypeResponse>> GetDailyAllowTypes(string searchTerm)
        {
            return await _pantheonApiTravelOrdersDailyAllowsClient.GetDailyAllowTypes(CurrentUser.PantheonWebApiToken, searchTerm);
        }

        public async Task<TravelOrderDailyAllow> UpdateDailyAllow(TravelOrderDailyAllow travelOrderDailyAllow)
        {
            return await _pantheonApiTravelOrdersDailyAllowsClient.UpdateDailyAllow(CurrentUser.PantheonWebApiToken, travelOrderDailyAllow);
        }

        /// <summary>
        /// Fills the given row in place, or a new one when null is passed, and returns that same
        /// object. Called from GetDailyAllows, this means the listed rows themselves are
        /// overwritten. Every call fetches the system parameters again, so a list with n matched
        /// rows makes n extra requests.
        /// </summary>
        public async Task<TravelOrderDailyAllow> CreateWithDistance(TravelOrderDistance travelOrderDistance, TravelOrderDailyAllow travelOrderDailyAllow = null)
        {
            if (travelOrderDailyAllow == null) travelOrderDailyAllow = new TravelOrderDailyAllow();

            var sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            travelOrderDailyAllow.AcKey = travelOrderDistance.AcKey;
            // The leg's ordinal is stored twice: once as DailyAllowNo, cast to double, and once as
            // AnNo. GetDailyAllows matches rows to legs on AnNo.
            travelOrderDailyAllow.DailyAllowNo = (double?)travelOrderDistance.OrdinalNumber;
            travelOrderDailyAllow.DateHourFrom = travelOrderDistance.DateHourFrom;
            travelOrderDailyAllow.DateHourTo = travelOrderDistance.DateHourTo;
            // Takes the total hours of the interval from the start to the end of the leg.
            travelOrderDailyAllow.TotalHours = ((travelOrderDistance.DateHourTo - travelOrderDistance.DateHourFrom.Value).Value.TotalHours).ToString();
            travelOrderDailyAllow.lIsInstallGE = "F";
            travelOrderDailyAllow.AnNo = travelOrderDistance.OrdinalNumber;
            // The legislation country is always set to the company's country from the system
            // parameters, not to the leg's own country.
            travelOrderDailyAllow.CZakonodaja = sysParams.CompanyCountryCode;

            return travelOrderDailyAllow;
        }

        public async Task<TravelOrderDailyAllowTypeResponse> GetDailyAllowByCountry(string dailyAllowKey)
        {
            var sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            // The company country code is upper-cased before the lookup, and the Isocitizenship
            // value of the country found is then used as the match text.
            string isocode =  (await _pantheonApiCountryClient.GetCountryByISOAsync(CurrentUser.PantheonWebApiToken, sysParams.CompanyCountryCode.ToUpper())).Isocitizenship;


            // This is an ordinal substring test that is case-sensitive. For example, if the code
            // is "AB", the key "AB12" passes and "ab12" does not. The key itself then serves as
            // the search term, and the first type found is returned, or null if none is found.
            if (dailyAllowKey.Contains(isocode))
            {
                return (await GetDailyAllowTypes(dailyAllowKey)).FirstOrDefault();
            }
            return null;
        }

        public async Task<TravelOrderDailyAllow> SaveDailyAllow(TravelOrderDailyAllow travelOrderDailyAllow)
        {
            // A QId of 0 marks a row that is not saved yet, so it is added. Any other QId is
            // treated as an existing row and updated.
            if (travelOrderDailyAllow.QId == 0)
            {
                return await _pantheonApiTravelOrdersDailyAllowsClient.AddDailyAllow(CurrentUser.PantheonWebApiToken, travelOrderDailyAllow);
            }
            else
            {
                return await _pantheonApiTravelOrdersDailyAllowsClient.UpdateDailyAllow(CurrentUser.PantheonWebApiToken, travelOrderDailyAllow);
            }
        }

        public async Task<bool> DeleteDailyAllow(int qId)
        {
            return await _pantheonApiTravelOrdersDailyAllowsClient.Delete(CurrentUser.PantheonWebApiToken, qId);
        }
    }
}
