using LanreVex.WFApi.Contracts;
using System;
using System.Threading.Tasks;

namespace LanreVex.WFClient.Interfaces
{
    /// <summary>
    /// Fiscal printer and fiscalization database calls of the WF API.
    /// </summary>
    public interface IWFApiFiscalizationClient
    {
        Task<AddDatabaseResponse> AddDatabase(WFApiData auth, AddDatabaseRequest data);
        Task<FiscalPrintersRequestsResponse> GetFiscalPrintersRequests(WFApiData auth, string acKey, string machineName);
        Task<FiscalPrintersResponsesResponse> FiscalPrintersResponses(WFApiData auth, string acKey, string machineName, FiscalPrintersResponsesRequest data);
        Task<FiscalPrintersRequestsResponse> PrinterCut(WFApiData auth, string docType, int userId, string machineName);
        Task<FiscalPrintersRequestsResponse> GetXReportFiscalPrinterRequests(WFApiData auth, string docType, int userId, string machineName);
        Task<FiscalPrintersRequestsResponse> GetPReportFiscalPrinterRequests(WFApiData auth, string docType, DateTime dateFrom, DateTime dateTo, int userId, string machineName);
        Task<FiscalPrintersRequestsResponse> GetZReportFiscalPrinterRequests(WFApiData auth, string docType, int userId, string machineName);
        Task<FiscalPrintersRequestsResponse> PrinterDeposit(WFApiData auth, string docType, double amount, int userId, string machineName);
        Task<FiscalPrintersRequestsResponse> PrinterOpenDrawer(WFApiData auth, int userId, string docType, string machineName);
        Task<DocTypeSupportedMethodsResponse> DocTypeSupportedMethods(WFApiData auth, string docType, int userId, string machineName);
    }

    /// <summary>
    /// Document calls of the WF API; the WebApi registers it with the API's address.
    /// </summary>
    public interface IWFApiDocumentClient
    {
    }
}
