/*
 * Declares two synchronous report builders. Each takes a report type, a filter, system parameters
 * and a paged result of outstanding items, and returns raw bytes.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IOutstandingItemsReportService
    {
        byte[] Get08pBytes(string type, OutstandingItemsFilterModel filterModel, PaSysParams sysParams, LanreVex.WebApi.Contracts.PagedResult<OutstandingItem> outstandingItems);
        byte[] Get32qBytes(string type, OutstandingItemsFilterModel filterModel, PaSysParams sysParams, LanreVex.WebApi.Contracts.PagedResult<OutstandingItem> outstandingItems);
    }
}
