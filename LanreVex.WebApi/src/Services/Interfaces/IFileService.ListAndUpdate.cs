/*
 * Declares one part of a partial interface: a synchronous paged PoaFile listing and an async
 * update that needs WFApiData.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WFApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces
{
    public partial interface IFileService
    {
        PagedResult<PoaFile> GetFiles(FileFilterRequest request);
        Task<PoaFile> UpdateFile(WFApiData auth, UpdateFileRequest request);
    }
}
