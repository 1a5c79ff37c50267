/*
 * Declares ident searches: a paged search, and a stock listing that returns its own paged result
 * type. Two supplier text searches, one of them for primary suppliers, both return PaSubject
 * records.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IIdentSearchService
    {
        Task<PagedResult<IdentSearchResult>> FindIdentPaged(IdentSearchFilterModel request);
        Task<IdentSearchStockPagedResult> GetIdentStockPaged(IdentSearchStockFilterModel request);
        Task<IEnumerable<PaSubject>> FindPrimarySuppliers(string search);
        Task<IEnumerable<PaSubject>> FindSuppliers(string search);
    }
}
