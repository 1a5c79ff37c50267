/*
 * Declares asynchronous calls for PaWoExRegOper records and their expense, scrap and hold-up
 * entries, plus the workers list and the transfer and operation confirmations. Each member takes a
 * token first, and most take a PaWoExRegOper or one of its scrap or hold-up types as the payload.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiWorkOrderRegOperClient
    {
        Task<IEnumerable<PaWoExRegOper>> GetWoExRegOperItemsAsync(string token, PagedRequest data);
        Task<WorkOrderItemCreateResponse> DeleteOperWorkAsync(string token, PaWoExRegOper data);

        /// <summary>
        /// Deleting an expense returns a GenericResponse, while the other deletes here return a
        /// WorkOrderItemCreateResponse.
        /// </summary>
        Task<GenericResponse> DeleteWOExRegOperExpAsync(string token, PaWoExRegOper data);
        Task<PaWoExRegOperExp> SaveWoExRegOperExpAsync(string token, PaWoExRegOper data);
        /// <summary>
        /// Takes only the token, with no filter or paging.
        /// </summary>
        Task<IEnumerable<WorkersListResponse>> GetWoExRegOperWorkersAsync(string token);
        Task<PaWoExRegOper> GetWoExRegOperActAsync(string token, PaWoExRegOper data);
        Task<WorkOrderItemCreateResponse> ConfirmWoExRegOperExpTransferAsync(string token, PaWoExRegOper data);
        Task<WorkOrderItemCreateResponse> ConfirmWoExOperationAsync(string token, PaWoExRegOper data);
        /// <summary>
        /// Scrap and hold-up lists are fetched by an integer workID rather than by a full record.
        /// </summary>
        Task<IEnumerable<PaWoExRegOperExpScrap>> GetWoExRegOperExpScrapsAsync(string token, int workID);
        Task<IEnumerable<PaWoExRegOperExpHoldUp>> GetWoExRegOperExpHoldUpsAsync(string token, int workID);
        Task<PaWoExRegOperExpScrap> SaveWoExRegOperScrapAsync(string token, PaWoExRegOperExpScrap data);
        Task<WorkOrderItemCreateResponse> DeleteWoExRegOperScrapAsync(string token, PaWoExRegOperExpScrap data);
        Task<PaWoExRegOperExpHoldUp> SaveWoExRegOperHoldUpAsync(string token, PaWoExRegOperExpHoldUp data);
        Task<WorkOrderItemCreateResponse> DeleteWoExRegOperHoldUpAsync(string token, PaWoExRegOperExpHoldUp data);
    }
}
