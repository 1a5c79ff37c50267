/*
 * Wraps the family-member endpoints of the Pantheon API through the injected IPantheonApiHelper,
 * sending the current user's token with every call. Members are listed, added, saved as a list and
 * deleted per worker, and a worker-specific Select2 lookup is offered.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class FamilyMembersService : IFamilyMembersService
    {
        private readonly IPantheonApiHelper _pantheonApiHelper;
        private static string _apiBase = "/familymembers";

        public FamilyMembersService(IPantheonApiHelper pantheonApiHelper)
        {
            _pantheonApiHelper = pantheonApiHelper;
        }
        public async Task<IEnumerable<EmployeeFamilyMember>> GetEmployeeFamilyMembersData(string worker)
        {
            // The worker is the last path segment, e.g.
            // "/familymembers/GetEmployeeFamilyMembers/W1".
            return await _pantheonApiHelper.GetAsync<IEnumerable<EmployeeFamilyMember>>(CurrentUser.PantheonWebApiToken, _apiBase + "/GetEmployeeFamilyMembers/" + worker);
        }

        public async Task<EmployeeFamilyMember> AddFamilyMember(EmployeeFamilyMember model)
        {
            return await _pantheonApiHelper.PostAsync<EmployeeFamilyMember>(CurrentUser.PantheonWebApiToken, $"{_apiBase}", model);
        }

        public async Task<StatusResponse> SaveFamilyMemberData(List<EmployeeFamilyMember> model)
        {
            // PUT carries the whole list at once, while AddFamilyMember posts single records to
            // the same route.
            return await _pantheonApiHelper.PutAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{_apiBase}", model);
        }

        public async Task<StatusResponse> DeleteFamilyMember(string worker, int id)
        {
            // The worker and member id become path segments, e.g. worker "W1" and id 3 give
            // "/familymembers/W1/3".
            return await _pantheonApiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{_apiBase}/{worker}/{id}");
        }

        public async Task<IEnumerable<Select2Response>> GetZSVarPreDropdownValues(string worker)
        {
            // This lookup takes the worker, not a search term, as its path segment.
            return await _pantheonApiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, _apiBase + "/zsvarpre-lookupitems/" + worker);
        }
    }
}
