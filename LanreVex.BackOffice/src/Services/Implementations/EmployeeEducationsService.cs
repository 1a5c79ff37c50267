/*
 * Wraps the employee-education endpoints of the Pantheon API. Every method hands the current
 * user's token and a route to the injected IPantheonApiHelper and returns the typed result the
 * helper gives back. No state is kept besides the helper and the route prefix. Education records
 * are read, created, replaced and deleted per worker, and the lookup methods put search terms into
 * Select2 dropdown routes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class EmployeeEducationsService : IEmployeeEducationsService
    {
        private readonly IPantheonApiHelper _apiHelper;
        /// <summary>
        /// Route prefix shared by every method except GetEducationPerformersLookupItems.
        /// </summary>
        private const string _apiBase = "/EmployeeEducations";

        public EmployeeEducationsService(IPantheonApiHelper apiHelper)
        {            
            _apiHelper = apiHelper;           
        }

        public async Task<EmployeeEducationsData> GetEducationsByWorkerAsync(string worker)
        {
            // The worker goes in the query string, e.g. worker "W1" gives
            // "/EmployeeEducations?worker=W1".
            return await _apiHelper.GetAsync<EmployeeEducationsData>(CurrentUser.PantheonWebApiToken, _apiBase + "?worker=" + worker);
        }

        public async Task<StatusResponse> SaveCurrentEducationData(EmployeeEducation education)
        {
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, _apiBase, education);
        }

        public async Task<StatusResponse> EditEducationHistory(List<EmployeeEducation> educations)
        {
            // Sends the whole list with PUT to the same prefix that SaveCurrentEducationData posts
            // a single record to.
            return await _apiHelper.PutAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, _apiBase, educations);
        }

        public async Task<StatusResponse> DeleteEducationHistory(string worker, int educationId)
        {            
            // Both keys go in the query string: worker "W1" and educationId 7 give
            // "/EmployeeEducations?worker=W1&educationId=7".
            return await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{_apiBase}?worker={worker}&educationId={educationId}");
        }

        public async Task<IEnumerable<Select2Response>> GetSchoolLookupItems(string searchTerm)
        {
            // The search term is the last path segment. A null term concatenates as an empty
            // string, which leaves the route ending in a slash.
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, _apiBase + "/education-classes-lookupitems/" + searchTerm);
        }

        public async Task<IEnumerable<Select2Response>> GetEducationLevelsLookupItems(string searchTerm)
        {
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, _apiBase + "/education-levels-lookupitems/" + searchTerm);
        }

        public async Task<IEnumerable<Select2Response>> GetEducationTypesLookupItems(string searchTerm)
        {
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, _apiBase + "/education-klasius-srv-lookupitems/" + searchTerm);
        }

        public async Task<IEnumerable<Select2Response>> GetEducationProfQualiLvlLookupItems(string searchTerm)
        {
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, _apiBase + "/education-qualification-levels-lookupitems/" + searchTerm);
        }

        public async Task<IEnumerable<Select2Response>> GetEducationFieldsLookupItems(string searchTerm)
        {
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, _apiBase + "/education-klasius-p-lookupitems/" + searchTerm);
        }

        public async Task<IEnumerable<Select2Response>> GetEducationPerformersLookupItems(string searchTerm)
        {
            // This lookup uses a route under "/subject" instead of _apiBase.
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, $"/subject/education-performers-lookupitems/{searchTerm}");
        }

        public async Task<IEnumerable<Select2Response>> GetEducationTreineeYrs(string searchTerm)
        {
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, _apiBase + "/education-treinee-yrs-lookupitems/" + searchTerm);
        }
    }
}
