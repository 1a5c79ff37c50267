/*
 * Reads and updates file records in the document store through the context's file set. GetById and
 * GetFiles eager-load the inserting and changing users' navigation chains plus the owning
 * document, while SearchFiles and GetFilesByDocumentIds load only the document. Each of the three
 * list queries keeps files whose document belongs to a requested classification and whose
 * AcDeleted flag is "F". Each returns an unexecuted query, so callers can add paging or sorting
 * before it runs.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApiDomain.Managers
{
    public class TMnFileManager : BaseManager<TMnFile>, ITMnFileManager
    {
        public TMnFileManager(PantheonDbContext context) : base(context)
        {
        }

        public TMnFile GetById(int id)
        {

            // FirstOrDefault yields null when no file has this AnQid; the trailing ! only
            // suppresses the compiler's nullable warning, so callers can still receive null.
            // Deleted documents are not filtered out here, unlike in the list queries.
            var file = DbEntitySet
            .Include(f => f.AnUserInsNavigation)
            .ThenInclude(n => n.AnUser)
            .Include(f => f.AnUserChgNavigation)
            .ThenInclude(n => n.AnUser)
            .Include(f => f.AnDocument)
            .Where(file => file.AnQid == id)
            .FirstOrDefault()!;

            return file;
        }

        public IQueryable<TMnFile> GetFiles(int classificationId, string fileExtension, string searchTerm)
        {
            // An empty or null fileExtension or searchTerm switches that filter off. The extension
            // test is a substring match, so "doc" keeps both "doc" and "docx"; the name test
            // lowercases both sides, so "Rep" matches "Annual_Report.pdf".
            var files = DbEntitySet
                .Include(f => f.AnUserInsNavigation)
                    .ThenInclude(n => n.AnUser)
                .Include(f => f.AnUserChgNavigation)
                    .ThenInclude(n => n.AnUser)
                .Include(f => f.AnDocument)
                .Where(file => file.AnDocument.AnClassification.AnQid == classificationId
                            && file.AnDocument.AcDeleted == "F"
                            && (string.IsNullOrEmpty(fileExtension) || file.AcFileNameExt.Contains(fileExtension))
                            && (string.IsNullOrEmpty(searchTerm) || file.AcFileName.ToLower().Contains(searchTerm.ToLower())));

            return files;
        }

        public IQueryable<TMnFile> SearchFiles(string searchTerm, ICollection<int> classificationIds)
        {
            // An empty searchTerm matches every file name, and classificationIds is turned into an
            // IN list in the generated SQL.
            var files = DbEntitySet
                .Include(f => f.AnDocument)
                .Where(file => classificationIds.Contains(file.AnDocument.AnClassification.AnQid)
                            && file.AnDocument.AcDeleted == "F"
                            && file.AcFileName.ToLower().Contains(searchTerm.ToLower()));
            return files;
        }

        public IQueryable<TMnFile> GetFilesByDocumentIds(ICollection<int> documentIds, ICollection<int> classificationIds)
        {
            // A file is returned only if its own AnDocumentQid is in documentIds and its
            // document's classification is in classificationIds, so an empty list on either side
            // yields no rows.
            var files = DbEntitySet
                .Include(f => f.AnDocument)
                .Where(file => documentIds.Contains(file.AnDocumentQid)
                    && classificationIds.Contains(file.AnDocument.AnClassification.AnQid)
                    && file.AnDocument.AcDeleted == "F");
            return files;
        }

        /// <summary>
        /// Updated file metadata
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public TMnFile UpdateFile(TMnFile file)
        {
            // Update marks the entity as modified in the change tracker; nothing is written until
            // SaveChanges runs on the same context.
            DbEntitySet.Update(file);
            return file;
        }
    }
}
