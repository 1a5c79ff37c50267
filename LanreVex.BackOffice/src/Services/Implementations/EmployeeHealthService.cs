/*
 * Wraps the employee-health endpoints of the Pantheon API through the injected IPantheonApiHelper,
 * passing the current user's token on every call. Health records and disability entries are added,
 * saved and deleted per worker, and GetPeriods returns Select2 lookup items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class EmployeeHealthService : IEmployeeHealthService
    {
        private readonly IPantheonApiHelper _pantheonApiHelper;
        private static string _apiBase = "/employeehealth";

        public EmployeeHealthService(IPantheonApiHelper pantheonApiHelper)
        {
            _pantheonApiHelper = pantheonApiHelper;
        }
        public async Task<EmployeeHealthData> GetEmployeeHealthData(string worker)
        {
            // Unlike the delete routes, the worker is handed to the helper as an anonymous object
            // rather than built into the path.
            return await _pantheonApiHelper.GetAsync<EmployeeHealthData>(CurrentUser.PantheonWebApiToken, $"{_apiBase}", new { worker });
        }

        public async Task<EmployeeHealth> AddEmployeeHealth(EmployeeHealth model)
        {
            return await _pantheonApiHelper.PostAsync<EmployeeHealth>(CurrentUser.PantheonWebApiToken, $"{_apiBase}", model);
        }

        public async Task<StatusResponse> SaveAllEmployeeHealthData(EmployeeHealthData model)
        {
            // Sends the whole EmployeeHealthData with PUT to the base route, while
            // AddEmployeeHealth posts a single record there.
            return await _pantheonApiHelper.PutAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{_apiBase}", model);
        }

        public async Task<StatusResponse> DeleteEmployeeHealth(string worker, int id)
        {
            // The worker and record id become path segments, e.g. worker "W1" and id 7 give
            // "/employeehealth/W1/7".
            return await _pantheonApiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{_apiBase}/{worker}/{id}");
        }

        public async Task<EmployeeDisability> AddEmployeeDisability(EmployeeDisability model)
        {
            return await _pantheonApiHelper.PostAsync<EmployeeDisability>(CurrentUser.PantheonWebApiToken, _apiBase + "/AddDisability", model);
        }

        public async Task<StatusResponse> DeleteEmployeeDisability(string worker, string periodStart)
        {
            // Both values become path segments: worker "W1" and periodStart "P1" give
            // "/employeehealth/DeleteDisability/W1/P1".
            return await _pantheonApiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, _apiBase + "/DeleteDisability/" + worker + "/" + periodStart);
        }

        public async Task<IEnumerable<Select2Response>> GetPeriods()
        {
            return await _pantheonApiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, _apiBase + "/GetPeriods");
        }
    }
}
