using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApiDomain.Managers;

public class TMnFileManager : BaseManager<TMnFile>, ITMnFileManager
{
    public TMnFileManager(PantheonDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Returns null when no file has this id; FirstOrDefault is used, so a duplicate id would not
    /// throw.
    /// </summary>
    public TMnFile GetById(int id)
    {
        return DbEntitySet.Where(file => file.AnQid == id).FirstOrDefault();
    }

    /// <summary>
    /// Get non-deleted files of document based on parameters of filter
    /// for Document_Search_GetFiles dataset.
    /// </summary>
    /// <param name="classificationId"></param>
    /// <param name="fileExtension"></param>
    /// <param name="searchTerm"></param>
    /// <returns></returns>
    public IQueryable<TMnFile> GetFiles(int classificationId, string fileExtension, string searchTerm)
    {
        // Only files whose parent document has AcDeleted "F" are returned. The extension match is
        // case-sensitive as written, while the name match lowercases both sides; an empty
        // extension or term disables that filter.
        return DbEntitySet.Where(file => file.AnDocument.AnClassification.AnQid == classificationId &&
            file.AnDocument.AcDeleted == "F" &&
            (string.IsNullOrEmpty(fileExtension) || file.AcFileNameExt.Contains(fileExtension)) &&
            (string.IsNullOrEmpty(searchTerm) || file.AcFileName.ToLower().Contains(searchTerm.ToLower())));
    }

    /// <summary>
    /// Update a file and return it.
    /// </summary>
    /// <param name="file"></param>
    /// <returns></returns>
    public TMnFile UpdateFile(TMnFile file)
    {
        // Only marks the entity as modified in the context; nothing is written until the caller
        // saves changes.
        DbEntitySet.Update(file);

        return file;
    }
}
