/*
 * Declares the client contract for item categories: full lists, paged grid data, search, create,
 * update, lookup by id, the two classification lists and removal, each taking a token string first
 * and returning a task.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiTheSetItemCategoryClient
    {
        Task<List<PaSetItemCategory>> GetAsync(string token);
        Task<PagedResult<PaSetItemCategory>> GetGridDataAsync(string token, PagedClassificationRequest data);
        Task<List<PaSetItemCategory>> GetFilteredAsync(string token, string search);
        /// <summary>
        /// Answers only yes or no for a name; to get the matching records, call GetFilteredAsync.
        /// </summary>
        Task<bool> CheckIfCategoryExistsAsync(string token, string name);
        Task<PaSetItemCategory> CreateAsync(string token, PaSetItemCategory itemCategory);
        Task<PaSetItemCategory> UpdateAsync(string token, PaSetItemCategory itemCategory);
        Task<PaSetItemCategory> GetByIdAsync(string token, string id);
        Task<List<PaSetItemCategory>> GetIdentPrimaryClassifAsync(string token);
        Task<List<PaSetItemCategory>> GetIdentSocendaryClassifAsync(string token);
        Task<DeleteResponse> Remove(string token, GetByIdRequest model);
    }
}
