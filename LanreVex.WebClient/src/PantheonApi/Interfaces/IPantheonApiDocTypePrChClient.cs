/*
 * Declares a single paged query for PaSetDocTypePrCh settings that takes a token and a paged
 * request.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDocTypePrChClient
    {
        Task<PagedResult<PaSetDocTypePrCh>> GetAsync(string token, PagedRequest data);
    }
}
