/*
 * Declares the client contract for item types: full and goods-only lists, paged grid data, search,
 * create, update, lookup by id and removal, each taking a token string first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiTheSetItemTypeClient
    {
        Task<List<PaSetItemType>> GetAsync(string token);
        /// <summary>
        /// Takes a plain PagedRequest, whereas the category client's grid takes a
        /// PagedClassificationRequest.
        /// </summary>
        Task<PagedResult<PaSetItemType>> GetGridDataAsync(string token, PagedRequest data);
        Task<List<PaSetItemType>> GetFilteredAsync(string token, string search);
        Task<PaSetItemType> CreateAsync(string token, PaSetItemType itemType);
        Task<PaSetItemType> UpdateAsync(string token, PaSetItemType itemType);
        Task<PaSetItemType> GetByIdAsync(string token, string id);
        Task<List<PaSetItemType>> GetGoodsAsync(string token);
        Task<DeleteResponse> Remove(string token, GetByIdRequest model);
    }
}
