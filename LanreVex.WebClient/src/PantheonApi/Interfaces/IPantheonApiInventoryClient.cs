/*
 * Declares inventory access: a paged listing of PaInventoryLink driven by PaMoveListRequest,
 * lookup by string id, and deletion.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiInventoryClient
    {
        Task<PagedResult<PaInventoryLink>> GetAsync(string token, PaMoveListRequest data);
        Task<PaInventoryLink> GetByIdAsync(string token, string id);
        /// <summary>
        /// Deletion returns a CanDeleteResponse rather than a bool.
        /// </summary>
        Task<CanDeleteResponse> DeleteInventoryAsync(string token, InventoryDeleteRequest data);
    }
}
