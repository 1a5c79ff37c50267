/*
 * Declares the asynchronous contract for work order actions: paged card lists, loading one record
 * by acKey, tools, receiving, closing, reopening and status changes, document links, warehouse
 * stock, printing, notes, hold-ups, scraps and daily plans. Each member takes a token string as
 * its first argument and returns a Task, so callers must await every result.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiWorkOrderClient
    {        
        Task<PagedResult<WorkOrderCardItem>> GetWorkOrdersAsync(string token, WorkOrderListRequest data);

        Task<PaWoEx> GetByIdAsync(string token, string acKey);

        Task<ToolsResponse> GetServiceTools(string token, string acKey);
        /// <summary>
        /// Tool quantities are addressed by the integer pair anSubNo and anResursQId, not by the
        /// acKey that GetServiceTools uses.
        /// </summary>
        Task<bool> UpdateToolQuantity(string token, int anSubNo, int anResursQId, int quantity, bool isSml);

        Task<WorkOrderReceiveDataResponse> CreateReceiveAsync(string token, PaWoEx data);
        Task<WOGetReceiverIssuerResponse> GetReceiverIssuerAsync(string token, string docType, string type, string ident);
        Task<List<WoExToolsLookup>> GetWoExToolsLookup(string token);
        /// <summary>
        /// Returns the same request type it receives, not a separate response type.
        /// </summary>
        Task<WoExToolInsertRequest> InsertWoExTool(string token, WoExToolInsertRequest request);

        /// <summary>
        /// GetWOCloseCheckings needs a prodType besides the key, while WOClose takes only the key
        /// and reports a bool.
        /// </summary>
        Task<List<WOCloseCheckingsResponse>> GetWOCloseCheckings(string token, string key, string prodType);
        Task<bool> WOClose(string token, string key);

        /// <summary>
        /// Adding a connection needs both the documentQId and the acKey, but
        /// RemoveDocumentConnections needs only the documentQId.
        /// </summary>
        Task<bool> AddDocumentConnections(string token, int documentQId, string acKey);
        Task<WoExDocumentParams> GetDocuentParamsByIdAsync(string token, string acKey);

        Task<bool> RemoveDocumentConnections(string token, int documentQId);

        Task<NeighbourAcKeys> GetNeighbourAcKeys(string token, string acKey);

        Task<bool> OpenWO(string token, string key);
        Task<bool> ChangeWOStatus(string token, string key, string status);

        /// <summary>
        /// searchTerm defaults to an empty string, so callers may pass only the token and ident.
        /// </summary>
        Task<IEnumerable<WorkOrderWarehouseStockItem>> GetWarehouseStockItemsAsync(string token, string ident, string searchTerm = "");
        Task<PaasPrintingErrorResponse> Print(string token, WorkOrderPrintRequest request);

        Task<DefaultWarehouseResponse> GetDefaultWarehouseAsync(string token, string docType);

        Task<bool> UpdateWorkOrderNote(string token, string key, string note);

        Task<List<HoldUpResponse>> GetHoldUpsAsync(string token);
        Task<List<ScrapsResponse>> GetScrapsAsync(string token);

        Task<string> GetWorkOrderNote(string token, string key);
        /// <summary>
        /// WoExItemResQid is nullable, so it may be passed as null, while addOnLastInWork has no
        /// default and must be given.
        /// </summary>
        Task<bool> AddOnDailyPlan(string token, string WoKey, string DPKey, int? WoExItemResQid, bool addOnLastInWork);
        Task<ReportPermissionsResponse> GetReportPermissionsAsync(string token, string reportKey);
    }
}
