/*
 * Declares access to PaDuty records, covering paged and filtered listing, lookup by string id and
 * update, each taking a token first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDutyClient
    {
        Task<PagedResult<PaDuty>> GetAsync(string token, PagedRequest data);
        Task<PaDuty> GetByIdAsync(string token, string id);
        Task<List<PaDuty>> GetFilteredAsync(string token, string search);
        Task<bool> Update(string token, PaDuty model);
        /// <summary>
        /// Returns ItemExcises for an ItemsExciseRequest rather than PaDuty records.
        /// </summary>
        Task<ItemExcises> GetItemExcises(string token, ItemsExciseRequest model);
    }
}
