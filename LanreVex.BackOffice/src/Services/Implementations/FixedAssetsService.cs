/*
 * Client for the fixed asset endpoints of the Pantheon web API. Each method sends one request
 * through the injected IPantheonApiHelper with the token from CurrentUser and returns the
 * deserialized result. The search call alone does extra work: it copies localized type labels and
 * the date format into the search model before turning that model into the request path. Removal
 * and the in-use check post a GetByIdRequest body instead of putting the id in the route.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebClient;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class FixedAssetsService : IFixedAssetsService
    {
        private const string CONTROLLER_PATH = "v1/fixed-assets";

        private readonly IPantheonApiHelper _pantheonApiHelper;

        public FixedAssetsService(IPantheonApiHelper pantheonApiHelper)
        {
            _pantheonApiHelper = pantheonApiHelper;
        }

        public async Task<FixedAsset> SaveFixedAssetAsync(FixedAsset fixedAsset)
        {
            var result = await _pantheonApiHelper.PostAsync<FixedAsset>(CurrentUser.PantheonWebApiToken, CONTROLLER_PATH, fixedAsset);
            return result;
        }

        /// <summary>
        /// Mutates the caller's search model. The localized labels and date format are written onto
        /// it before it is passed to GenerateProperties, and the caller keeps the changed values
        /// afterwards.
        /// </summary>
        public async Task<PagedResult<FixedAsset>> GetFixedAssetsAsync(FixedAssetSearchModel search)
        {
            search.LocTypeSpecW = Localizer.Loc.FaTypeSpecW;
            search.LocTypeSpecC = Localizer.Loc.FaTypeSpecC;
            search.LocTypeSpecD = Localizer.Loc.FaTypeSpecD;
            search.LocTypeSpecL = Localizer.Loc.FaTypeSpecL;
            search.LocTypeSpecS = Localizer.Loc.FaTypeSpecS;
            search.LocTypeSpecB = Localizer.Loc.FaTypeSpecB;
            search.LocTypeSpecT = Localizer.Loc.FaTypeSpecT;
            search.LocDateFormat = Localizer.Loc.DateFormat;

            // The string GenerateProperties returns is appended straight after the prefix; no
            // separator is added here.
            var path = CONTROLLER_PATH + PropertyHelper.GenerateProperties(search);
            var result = await _pantheonApiHelper.GetAsync<PagedResult<FixedAsset>>(CurrentUser.PantheonWebApiToken, path);
            return result;
        }

        public async Task<IEnumerable<LookupItemResponse>> GetSubtypes()
        {
            var result = await _pantheonApiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, "v1/fixed-assets/lookup-items/subtypes");
            return result;
        }

        public async Task<FixedAsset> GetFixedAssetAsync(string inventNumber)
        {
            // inventNumber becomes a path segment exactly as given.
            var result = await _pantheonApiHelper.GetAsync<FixedAsset>(CurrentUser.PantheonWebApiToken, $"v1/fixed-assets/{inventNumber}");
            return result;
        }

        public async Task<DeleteResponse> Remove(GetByIdRequest model)
        {
            var result = await _pantheonApiHelper.PostAsync<DeleteResponse>(CurrentUser.PantheonWebApiToken, $"v1/fixed-assets/Remove", model);
            return result;
        }

        /// <summary>
        /// The answer comes back as a StatusResponse from the API, not as a bool.
        /// </summary>
        public async Task<StatusResponse> IsFixedAssetInUse(GetByIdRequest model)
        {
            var result = await _pantheonApiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"v1/fixed-assets/IsFixedAssetInUse", model);
            return result;
        }

        public async Task<List<FixedAssetStatusType>> GetFixedAssetStatusTypesAsync(string search)
        {
            // The search text is used as a path segment, so a null or empty value leaves the path
            // ending in "GetFixedAssetStatusTypes/".
            var result = await _pantheonApiHelper.GetAsync<List<FixedAssetStatusType>>(CurrentUser.PantheonWebApiToken, $"v1/fixed-assets/GetFixedAssetStatusTypes/{search}");
            return result;
        }
    }
}
