using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace LanreVex.WFClient
{
    /// <summary>
    /// Calls {api url}/{domain}/process/{name}/wait with the request's values in the query, signed
    /// in as the database user of the auth data; the reply is read as JSON whatever its status.
    /// </summary>
    public class WFApiFiscalizationClient : IWFApiFiscalizationClient
    {
        private static readonly HttpClient _client = new HttpClient();
        private readonly string _apiUrl;

        public WFApiFiscalizationClient(string apiUrl)
        {
            _apiUrl = apiUrl;
        }

        public Task<AddDatabaseResponse> AddDatabase(WFApiData auth, AddDatabaseRequest data)
            => Process<AddDatabaseResponse>(auth, "AddDatabase", data, null);

        public Task<FiscalPrintersRequestsResponse> GetFiscalPrintersRequests(WFApiData auth, string acKey, string machineName)
            => Process<FiscalPrintersRequestsResponse>(auth, "FiscalPrintersRequests", new { AcKey = acKey, MachineName = machineName }, null);

        public Task<FiscalPrintersResponsesResponse> FiscalPrintersResponses(WFApiData auth, string acKey, string machineName, FiscalPrintersResponsesRequest data)
            => Process<FiscalPrintersResponsesResponse>(auth, "FiscalPrintersResponses", new { AcKey = acKey, MachineName = machineName }, data);

        public Task<FiscalPrintersRequestsResponse> PrinterCut(WFApiData auth, string docType, int userId, string machineName)
            => Printer(auth, "PrinterCut", new { FiscDocumentType = docType, UserId = userId, MachineName = machineName });

        public Task<FiscalPrintersRequestsResponse> GetXReportFiscalPrinterRequests(WFApiData auth, string docType, int userId, string machineName)
            => Printer(auth, "XReport", new { FiscDocumentType = docType, UserId = userId, MachineName = machineName });

        public Task<FiscalPrintersRequestsResponse> GetPReportFiscalPrinterRequests(WFApiData auth, string docType, DateTime dateFrom, DateTime dateTo, int userId, string machineName)
            => Printer(auth, "PReport", new { FiscDocumentType = docType, DateFrom = dateFrom.ToString("yyyy-MM-dd"), DateTo = dateTo.ToString("yyyy-MM-dd"), UserId = userId, MachineName = machineName });

        public Task<FiscalPrintersRequestsResponse> GetZReportFiscalPrinterRequests(WFApiData auth, string docType, int userId, string machineName)
            => Printer(auth, "ZReport", new { FiscDocumentType = docType, UserId = userId, MachineName = machineName });

        public Task<FiscalPrintersRequestsResponse> PrinterDeposit(WFApiData auth, string docType, double amount, int userId, string machineName)
            => Printer(auth, "PrinterDeposit", new { FiscDocumentType = docType, Amount = amount.ToString(System.Globalization.CultureInfo.InvariantCulture), UserId = userId, MachineName = machineName });

        public Task<FiscalPrintersRequestsResponse> PrinterOpenDrawer(WFApiData auth, int userId, string docType, string machineName)
            => Printer(auth, "PrinterOpenDrawer", new { FiscDocumentType = docType, UserId = userId, MachineName = machineName });

        public Task<DocTypeSupportedMethodsResponse> DocTypeSupportedMethods(WFApiData auth, string docType, int userId, string machineName)
            => Process<DocTypeSupportedMethodsResponse>(auth, "DocTypeSupportedMethods", new { FiscDocumentType = docType, UserId = userId, MachineName = machineName }, null);

        private Task<FiscalPrintersRequestsResponse> Printer(WFApiData auth, string name, object query)
            => Process<FiscalPrintersRequestsResponse>(auth, name, query, null);

        private async Task<T> Process<T>(WFApiData auth, string name, object query, object body)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, $"{_apiUrl}/{auth.Domain}/process/{name}/wait{PropertyHelper.GenerateProperties(query)}");
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(auth.Username + ":" + auth.Password)));
            if (body != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
            var response = await _client.SendAsync(request);
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }
    }

    /// <summary>
    /// Holds the WF API's address for document calls.
    /// </summary>
    public class WFApiDocumentClient : IWFApiDocumentClient
    {
        private readonly string _apiUrl;

        public WFApiDocumentClient(string apiUrl)
        {
            _apiUrl = apiUrl;
        }
    }
}
