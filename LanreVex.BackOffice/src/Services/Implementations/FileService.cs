using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// The POA's document files: the WebApi's File routes for the list and updates, its v2
    /// documentation routes for a file's content (as base64 text), connections, metadata and new
    /// files.
    /// </summary>
    public class FileService : IFileService
    {
        private readonly IPantheonApiFileClient _fileClient;
        private readonly IPantheonApiDocumentTypeClient _documentTypeClient;
        private readonly IPantheonApiDepartmentClient _departmentClient;
        private readonly IPantheonApiSubjectClient _subjectClient;
        private readonly IPantheonApiHelper _apiHelper;
        private readonly IAuthInfo _authInfo;

        public FileService(IPantheonApiFileClient fileClient, IPantheonApiDocumentTypeClient documentTypeClient,
            IPantheonApiDepartmentClient departmentClient, IPantheonApiSubjectClient subjectClient, IPantheonApiHelper apiHelper, IAuthInfo authInfo)
        {
            _fileClient = fileClient;
            _documentTypeClient = documentTypeClient;
            _departmentClient = departmentClient;
            _subjectClient = subjectClient;
            _apiHelper = apiHelper;
            _authInfo = authInfo;
        }

        public async Task<PagedResult<PoaFile>> GetFiles(FileFilterRequest request)
        {
            return await _fileClient.GetFilesAsync(CurrentUser.PantheonWebApiToken, request);
        }

        public async Task<string> GetFileContent(GetFileRequest request)
        {
            var response = await _apiHelper.PostAsync<AttachmentDownloadResponse>(CurrentUser.PantheonWebApiToken, "/v2/documentation/document-attachment/file",
                new AttachmentDownloadViewModel { DocumentKey = request.DocumentKey, AttachmentId = request.AttachmentId });

            return response?.Byte == null ? null : Convert.ToBase64String(response.Byte);
        }

        public async Task<List<DocumentConnection>> GetDocumentConnections(string documentKey)
        {
            return await _apiHelper.GetAsync<List<DocumentConnection>>(CurrentUser.PantheonWebApiToken, $"/v2/documentation/document-connection/document-connections/{documentKey}/false");
        }

        public async Task<PoaFileMetadataViewModel> GetDocumentMetadata(int qId)
        {
            var document = await _apiHelper.GetAsync<PaDocument>(CurrentUser.PantheonWebApiToken, $"/v2/documentation/document/{qId}");

            return new PoaFileMetadataViewModel
            {
                Metadata = document.Metadata,
                IsReadonly = !_authInfo.CanUpdateDocument(document.Permission)
            };
        }

        public async Task<PoaFile> UpdateFile(UpdateFileRequest request)
        {
            return await _fileClient.UpdateFileAsync(CurrentUser.PantheonWebApiToken, request);
        }

        /// <summary>A new document of the type, subject and classification, holding the one file.</summary>
        public async Task<PaDocumentCreateResult> AddFile(AddFileRequest request)
        {
            var document = new DocumentDtoV2
            {
                DocType = request.DocType,
                Subject = request.Subject,
                ClassificationId = request.ClassificationId,
                Date = DateTime.Now,
                Title = request.FileName,
                Files = new List<PaFile> { new PaFile { Name = request.FileName, ByteArray = Convert.FromBase64String(request.Base64Content) } }
            };

            return await _apiHelper.PostAsync<PaDocumentCreateResult>(CurrentUser.PantheonWebApiToken, "/v2/documentation/document", document);
        }

        public async Task<IEnumerable<Select2Response>> GetDocumentTypes(string searchTerm = "")
        {
            return await _documentTypeClient.GetDocumentTypeLookupItems(CurrentUser.PantheonWebApiToken, searchTerm);
        }

        public async Task<IEnumerable<DocumentType>> GetDocumentTypeLookupItems(string searchTerm = "")
        {
            return await _documentTypeClient.GetAll(CurrentUser.PantheonWebApiToken, searchTerm);
        }

        public async Task<IEnumerable<PaDepartment>> GetDepartmentTypeLookupItems(string searchTerm = "")
        {
            return await _departmentClient.GetFilteredDepartmentsAsync(CurrentUser.PantheonWebApiToken, searchTerm);
        }

        public async Task<IEnumerable<PaSubject>> GetSubjectsLookupItems(string searchTerm = "")
        {
            return await _subjectClient.GetSubjectsAsync(CurrentUser.PantheonWebApiToken, searchTerm);
        }

        public async Task<IEnumerable<ParentCaseLookupItemsResult>> GetCasesLookupItems(string searchTerm = "")
        {
            return await _apiHelper.GetAsync<IEnumerable<ParentCaseLookupItemsResult>>(CurrentUser.PantheonWebApiToken, $"/CostDrv/case-lookupitems", new { searchTerm });
        }
    }
}
