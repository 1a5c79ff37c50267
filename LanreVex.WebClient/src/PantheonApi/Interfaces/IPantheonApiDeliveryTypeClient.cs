/*
 * Declares the asynchronous calls to list, page, fetch, create, update and remove delivery types,
 * each taking a token string first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDeliveryTypeClient
    {
        Task<List<PaDeliveryType>> GetAsync(string token);
        Task<PagedResult<PaDeliveryType>> GetListAsync(string token, PagedRequest data);
        Task<PaDeliveryType> GetByIdAsync(string token, string id);
        /// <summary>
        /// Create returns a string, while update returns the full PaDeliveryType.
        /// </summary>
        Task<string> CreateAsync(string token, PaDeliveryType delivery);
        Task<PaDeliveryType> UpdateAsync(string token, PaDeliveryType delivery);

        Task<DeleteResponse> Remove(string token, GetByIdRequest model);

    }
}
