using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed client for the Department endpoints.
    /// </summary>
    public class PantheonApiDepartmentClient : PantheonApiBaseClient, IPantheonApiDepartmentClient
    {
        public PantheonApiDepartmentClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<List<PaDepartment>> GetFilteredDepartmentsAsync(string token, string search)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Department/GetFiltered/" + System.Uri.EscapeDataString(search ?? string.Empty));
            return await response.Content.ReadAsAsync<List<PaDepartment>>();
        }

        public async Task<List<PaDepartment>> GetAsync(string token)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Department");
            return await response.Content.ReadAsAsync<List<PaDepartment>>();
        }
    }
}
