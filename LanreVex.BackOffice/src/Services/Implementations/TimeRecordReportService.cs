using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Gets the time record or attendance PDF, which the WebApi lays out from the filter.
    /// </summary>
    public class TimeRecordReportService : PantheonApiBaseClient, ITimeRecordReportService
    {
        public TimeRecordReportService(IApiUrlProvider apiUrlProvider)
            : base(apiUrlProvider)
        {
        }

        public async Task<byte[]> GetBytes(TimeRecordFilterRequest filterModel)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            var response = await PostAsJsonAsync(ApiUrl + "/v1/time-records/export/pdf", filterModel);

            return await response.Content.ReadAsByteArrayAsync();
        }
    }
}
