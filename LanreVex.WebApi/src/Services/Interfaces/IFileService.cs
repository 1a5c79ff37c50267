/*
 * One part of a partial file-service contract: two searches scoped to a user id and given a
 * length, one by free text and one by document ids, plus a fetch of one file by id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WFApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces
{
    public partial interface IFileService
    {
        List<PoaFileSearchResult> SearchFiles(int userId, string searchTerm, int length);
        List<PoaFileSearchResult> SearchFilesByDocumentIds(int userId, ICollection<int> documentIds, int length);
        PoaFile GetFileById(int id);
    }
}
