/*
 * PaWoExRegOper entries and their scrap and hold-up records are listed, saved, deleted and
 * confirmed here, with every write taking the acting userId. Operation listing starts from a
 * WorkOrderListRequest, while scrap and hold-up reads are IQueryable keyed by an int workID. Saves
 * take and return the THfWoexRegOperExp entity types, whereas the scrap and hold-up deletes take
 * the Pa contract types and return WorkOrderItemCreateResponse.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThfWoExRegOperManager
    {
        IQueryable<PaWoExRegOper> GetWoExRegOperItems(WorkOrderListRequest data);
        WorkOrderItemCreateResponse DeleteOperWork(PaWoExRegOper data, int userId);
        GenericResponse DeleteWOExRegOperExp(PaWoExRegOper data, int userId);
        THfWoexRegOperExp SaveWOExRegOperExp(PaWoExRegOper data, int userId);
        IEnumerable<WorkersListResponse> GetWoExRegOperWorkers();
        /// <summary>
        /// Despite the Get prefix it takes the acting userId, as the write members do, and returns
        /// SpWorkRegCommitWork.
        /// </summary>
        SpWorkRegCommitWork GetWoExRegOperAct(PaWoExRegOper data, int userId);
        WorkOrderItemCreateResponse ConfirmWoExRegOperExpTransfer(PaWoExRegOper data, int userId);
        WorkOrderItemCreateResponse ConfirmWoExOperation(PaWoExRegOper data, int userId);
        /// <summary>
        /// Scrap and hold-up reads come back as IQueryable, so callers can still filter or order
        /// them before execution.
        /// </summary>
        IQueryable<THfWoexRegOperExpScrap> GetWoExRegOperExpScraps(int workID);
        IQueryable<THfWoexRegOperExpHoldUp> GetWoExRegOperExpHoldUps(int workID);
        THfWoexRegOperExpScrap SaveWoExRegOperScrap(THfWoexRegOperExpScrap data, int userId);
        WorkOrderItemCreateResponse DeleteWoExRegOperScrap(PaWoExRegOperExpScrap data, int userId);
        THfWoexRegOperExpHoldUp SaveWoExRegOperHoldUp(THfWoexRegOperExpHoldUp data, int userId);
        WorkOrderItemCreateResponse DeleteWoExRegOperHoldUp(PaWoExRegOperExpHoldUp data, int userId);
    }
}
