using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// File metadata of the document system.
    /// </summary>
    public interface ITMnFileManager
    {
        /// <summary>
        /// Get file metadata by Id
        /// </summary>
        /// <param name="id">Document Id</param>
        /// <returns>TMnFile</returns>
        TMnFile GetById(int id);

        /// <summary>
        /// Get all files related to metadata
        /// </summary>
        /// <param name="classificationId">Classification Id</param>
        /// <param name="fileExtension">File extension</param>
        /// <param name="searchTerm">Search term</param>
        /// <returns>Query of TMnFile</returns>
        IQueryable<TMnFile> GetFiles(int classificationId, string fileExtension, string searchTerm);
        IQueryable<TMnFile> SearchFiles(string searchTerm, ICollection<int> classificationIds);
        IQueryable<TMnFile> GetFilesByDocumentIds(ICollection<int> documentIds, ICollection<int> classificationIds);
        /// <summary>
        /// Writes the changed file metadata and returns the stored row.
        /// </summary>
        TMnFile UpdateFile(TMnFile file);
    }
}
