/*
 * Declares file access: a paged listing of PoaFile records filtered by FileFilterRequest, and an
 * update that returns a PoaFile, both taking a token.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiFileClient
    {
        Task<PagedResult<PoaFile>> GetFilesAsync(string token, FileFilterRequest request);
        Task<PoaFile> UpdateFileAsync(string token, UpdateFileRequest request);
    }
}
