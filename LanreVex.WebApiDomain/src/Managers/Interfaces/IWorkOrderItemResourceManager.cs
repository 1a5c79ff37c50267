/*
 * Reads THfWoexItemResource rows in three ways: all rows, the rows for one item by acKey and anNo,
 * or the rows matching a WorkOrderListRequest. It also adds one resource from a
 * PaWoExItemResources request and returns it as an entity.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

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
