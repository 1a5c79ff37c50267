/*
 * Declares the document-file contract: paged file search by a filter request, reading content and
 * metadata, listing connections for a document key, and updating or adding files. The lookup
 * members each take an optional search term that defaults to empty. They return either
 * Select2Response items or domain types for departments, subjects, cases and document types.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IFileService
    {
        Task<PagedResult<PoaFile>> GetFiles(FileFilterRequest request);
        Task<string> GetFileContent(GetFileRequest request);
        Task<List<DocumentConnection>> GetDocumentConnections(string documentKey);
        Task<PoaFileMetadataViewModel> GetDocumentMetadata(int qId);

        Task<PoaFile> UpdateFile(UpdateFileRequest request);
        Task<PaDocumentCreateResult> AddFile(AddFileRequest request);

        Task<IEnumerable<Select2Response>> GetDocumentTypes(string searchTerm = "");
        Task<IEnumerable<DocumentType>> GetDocumentTypeLookupItems(string searchTerm = "");
        Task<IEnumerable<PaDepartment>> GetDepartmentTypeLookupItems(string searchTerm = "");
        Task<IEnumerable<PaSubject>> GetSubjectsLookupItems(string searchTerm = "");
        Task<IEnumerable<ParentCaseLookupItemsResult>> GetCasesLookupItems(string searchTerm = "");
    }
}
