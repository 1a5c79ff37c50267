/*
 * Queries report definitions and print history through the Reports endpoints, setting the caller's
 * token before each request. Lookups that take a list of form names post an ActiveReportsRequest
 * as JSON. Lookups by a single form, print type or report name put that value in the path of a
 * GET. Replies are read as a list of names, a list of report tree nodes, a report, or raw text.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// The class for performing all CRUD operations for the "REPORT" page
    /// </summary>
    public class PantheonApiTPaReportsClient : PantheonApiBaseClient, IPantheonApiTPaReportsClient
    {
        public PantheonApiTPaReportsClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <inheritdoc />
        public async Task<List<string>> GetActiveReportsAsync(string token, ActiveReportsRequest model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Reports/GetActiveReports", model);
            return await response.Content.ReadAsAsync<List<string>>();
        }

        /// <inheritdoc />
        public async Task<string> GetLastReportPrintForUserAsync(string token, string printType)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Reports/GetLastReportPrintForUser/{printType}");
            // The last print is returned as the raw body text without deserialization, so any
            // quoting the server adds stays in the string.
            return await response.Content.ReadAsStringAsync();
        }

        /// <inheritdoc />
        public async Task<List<ReportTree>> GetReportTreeForFormAsync(string token, string formName)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Reports/GetReportTreeForForm/{formName}");
            return await response.Content.ReadAsAsync<List<ReportTree>>();
        }

        ///<inheritdoc /> 
        public async Task<List<ReportTree>> GetReportListByFormNamesAsync(string token, ActiveReportsRequest model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Reports/GetReportListByFormNames", model); ;
            return await response.Content.ReadAsAsync<List<ReportTree>>();
        }

        ///<inheritdoc /> 
        public async Task<PaReport> GetReport(string token, string report)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Reports/GetReport/{report}");
            return await response.Content.ReadAsAsync<PaReport>();            
        }
    }
}
