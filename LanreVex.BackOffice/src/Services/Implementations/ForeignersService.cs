/*
 * Wraps the foreigner endpoints of the Pantheon API for a worker, sending the current user's token
 * on every call. Worker data, history items with notes and work-permit lookups go through the
 * injected IPantheonApiHelper, while country lookups go through IPantheonApiCountryClient. Some
 * routes write out the "/foreigners" prefix in full instead of using _apiBase, and they resolve to
 * the same prefix.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class ForeignersService : IForeignersService
    {
        private readonly IPantheonApiHelper _apiHelper;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private const string _apiBase = "/foreigners";

        public ForeignersService(IPantheonApiHelper apiHelper, IPantheonApiCountryClient pantheonApiCountryClient)
        {
            _apiHelper = apiHelper;
            _pantheonApiCountryClient = pantheonApiCountryClient;
        }

        public async Task<ForeignerData> GetForeignersByWorkerAsync(string worker)
        {
            // The worker travels as the id query parameter: "W1" gives
            // "/foreigners/get-by-worker?id=W1".
            return await _apiHelper.GetAsync<ForeignerData>(CurrentUser.PantheonWebApiToken, "/foreigners/get-by-worker?id=" + worker);
        }

        public async Task<StatusResponse> SaveForeignerData(Foreigner foreigner)
        {
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, _apiBase, foreigner);
        }

        public async Task<StatusResponse> DeleteForeignerHistoryItem(int qId)
        {
            return await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{_apiBase}/delete-history-item/{qId}");
        }

        public async Task<ForeignerNote> SaveForeignerHistoryNote(int qId, string note)
        {
            // qId and note are packed into a new ForeignerNote, which is posted and then returned
            // as the helper gives it back.
            return await _apiHelper.PostAsync<ForeignerNote>(CurrentUser.PantheonWebApiToken, "/foreigners/save-history-note", new ForeignerNote { QId = qId, Note = note});    
        }

        public async Task<IEnumerable<Select2Response>> GetWorkPermitTypeLookupItems(string searchTerm)
        {
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, "/foreigners/get-work-permit-type-lookup/" + searchTerm);
        }

        public async Task<IEnumerable<Select2Response>> GetWorkPermitNameLookupItems(string type)
        {
            // Takes a work-permit type, not a search term, as the path segment.
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, "/foreigners/get-work-permit-name-lookup/" + type);
        }

        public async Task<IEnumerable<Select2Response>> GetWorkPermitIssuerLookupItems()
        {
            // The issuer lookup sends no filter at all.
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, "/foreigners/get-work-permit-issuer-lookup");
        }

        public async Task<IEnumerable<Select2Response>> GetCountryLookupItems(string searchTerm)
        {
            // Country results are mapped so that Key and Value both hold the country. The
            // projection is lazy, so it runs only when the caller enumerates it, and res must not
            // be null for Select to work.
            var res = await _pantheonApiCountryClient.GetCountryAsync(CurrentUser.PantheonWebApiToken, searchTerm);
            return res.Select(x => new Select2Response
            {
                Key = x.Country,
                Value = x.Country,
            });
        }
    }
}
