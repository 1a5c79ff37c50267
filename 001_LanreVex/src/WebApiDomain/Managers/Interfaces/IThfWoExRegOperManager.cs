/*
 * Declares paged lists of THfWoexRegOper and THfWoexRegOperExp rows, a lookup of the single active
 * item for a WorkOrderListRequest, and create, confirm and delete actions. Each action takes a
 * PaWoExRegOper and the acting user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{    
    public interface IThfWoExRegOperManager 
    {
        PagedResult<THfWoexRegOper> GetWoExRegOperItems(WorkOrderListRequest data);

        THfWoexRegOper GetWoExRegOperActiveItem(WorkOrderListRequest data);

        WorkOrderReceiveDataResponse CreateWorkOperEvent(PaWoExRegOper data, int userId);

        WorkOrderItemCreateResponse ConfirmOperWork(PaWoExRegOper data, int userId);

        PagedResult<THfWoexRegOperExp> GetWoExRegOperExpItems(WorkOrderListRequest data);

        /// <summary>
        /// Returns the same WorkOrderItemCreateResponse type as ConfirmOperWork, so callers can
        /// handle both results the same way.
        /// </summary>
        WorkOrderItemCreateResponse DeleteOperWork(PaWoExRegOper data, int userId);
    }
}
