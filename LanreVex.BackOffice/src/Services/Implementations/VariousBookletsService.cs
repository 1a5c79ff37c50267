/*
 * Wraps the various-booklet endpoints of the Pantheon API through the injected IPantheonApiHelper,
 * sending the current user's token with every call. Booklets are read, added, saved as a list and
 * deleted per worker. BookletDropdownValues turns the booklet lookup result into Select2 items.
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
    public class VariousBookletsService : IVariousBookletsService
    {
        private readonly IPantheonApiHelper _pantheonApiHelper;
        private static string _apiBase = "/variousbooklets";

        public VariousBookletsService(IPantheonApiHelper pantheonApiHelper)
        {
            _pantheonApiHelper = pantheonApiHelper;
        }
        public async Task<List<EmployeeVariousBookletData>> GetEmployeeVariousBookletData(string worker)
        {
            // The worker is handed to the helper as an anonymous object rather than built into the
            // route.
            return await _pantheonApiHelper.GetAsync<List<EmployeeVariousBookletData>>(CurrentUser.PantheonWebApiToken, _apiBase, new { worker });
        }

        public async Task<EmployeeVariousBookletData> AddBooklet(EmployeeVariousBookletData model)
        {
            return await _pantheonApiHelper.PostAsync<EmployeeVariousBookletData>(CurrentUser.PantheonWebApiToken, $"{_apiBase}", model);
        }

        public async Task<StatusResponse> SaveBooklet(List<EmployeeVariousBookletData> model)
        {
            return await _pantheonApiHelper.PutAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{_apiBase}", model);
        }

        public async Task<StatusResponse> DeleteBooklet(string worker, int qid)
        {
            // The worker and qid become path segments: "W1" and 4 give "/variousbooklets/W1/4".
            return await _pantheonApiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{_apiBase}/{worker}/{qid}");
        }

        public async Task<List<Select2Response>> BookletDropdownValues(string searchTerm = "")
        {
            var response = await _pantheonApiHelper.GetAsync<List<BookletLookupItemsResult>>(CurrentUser.PantheonWebApiToken, _apiBase + "/booklet-lookupitems", new { searchTerm });

            // Each lookup result becomes a Select2 item with Type as Key and Text as Value. ToList
            // builds the list at once, so the mapping is not deferred.
            return response.Select(x => new Select2Response
            {
                Key = x.Type,
                Value = x.Text
            }).ToList();
        }
    }
}
