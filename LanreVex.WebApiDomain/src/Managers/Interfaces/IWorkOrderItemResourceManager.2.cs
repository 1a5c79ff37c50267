/*
 * Reads THfWoexItemResource rows in three ways: as an unfiltered query, by acKey plus integer
 * anNo, or by a WorkOrderListRequest. It also adds one resource from a PaWoExItemResources request
 * and returns it.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IWorkOrderItemResourceManager
    {
        IQueryable<THfWoexItemResource> Get();

        IQueryable<THfWoexItemResource> GetWorkOrderItemResources(string acKey, int anNo);

        IQueryable<THfWoexItemResource> GetWorkOrderItemResources(WorkOrderListRequest data);

        THfWoexItemResource AddWorkOrderItemResource(PaWoExItemResources request);
    }
}
