/*
 * Declares outstanding-item queries. Open and due items have dedicated methods, while
 * GetOutstandingItems and GetPagedOutstandingItems take the type as a string. They differ in
 * result shape: DataTablesResponse versus PagedResult, the latter being what the report builders
 * take. Printing returns a PaasPrintingErrorResponse.
 */
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IOutstandingItemsService
    {
        Task<DataTablesResponse<OutstandingItem>> GetOpenOutstandingItems(OutstandingItemsFilterModel filterModel);
        Task<DataTablesResponse<OutstandingItem>> GetDueOutstandingItems(OutstandingItemsFilterModel filterModel);
        Task<DataTablesResponse<OutstandingItem>> GetOutstandingItems(string type, OutstandingItemsFilterModel filterModel);
        Task<PagedResult<OutstandingItem>> GetPagedOutstandingItems(string type, OutstandingItemsFilterModel filterModel);
        Task<PaasPrintingErrorResponse> OutstandingItemPrintPAAS(OutstandingItemsPrintModel filterModel);
    }
}
