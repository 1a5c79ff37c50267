/*
 * Declares access to MoveItemPrSt records, with listing by GetByAcKeyIdentAndAnNo and create,
 * update and remove calls, each taking a token.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiMovePrStClient
    {
        Task<List<MoveItemPrSt>> GetAsync(string token, GetByAcKeyIdentAndAnNo data);
        /// <summary>
        /// Update, create and remove all take the same UpdateMoveItemPrSt.
        /// </summary>
        Task<MoveItemPrSt> UpdateAsync(string token, UpdateMoveItemPrSt data);
        Task<MoveItemPrSt> CreateAsync(string token, UpdateMoveItemPrSt data);
        Task<bool> RemoveAsync(string token, UpdateMoveItemPrSt data);
    }
}
