using AutoMapper;
using AutoMapper.QueryableExtensions;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WFClient.Interfaces;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Services.Implementations;

public class FileService(
    ITMnFileManager tMnFileManager,
    ITmnDocumentManager tMnDocumentManager,
    IPAASApiDocumentClient pAASApiDocumentClient,
    IMapper mapper,
    IUnitOfWork unitOfWork) : IFileService
{
    private readonly ITMnFileManager _tMnFileManager = tMnFileManager;
    private readonly ITmnDocumentManager _tMnDocumentManager = tMnDocumentManager;
    private readonly IPAASApiDocumentClient _pAASApiDocumentClient = pAASApiDocumentClient;
    private readonly IMapper _mapper = mapper;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;

    /// <summary>
    /// TotalItems counts the whole filtered set before sorting and paging, so it can be larger than
    /// Items.
    /// </summary>
    public PagedResult<PoaFile> GetFiles(FileFilterRequest request)
    {
        var files =
            _tMnFileManager.GetFiles(request.ClassificationId, request.FileExtension, request.SearchTerm);

        var result = files.ProjectTo<PoaFile>(_mapper.ConfigurationProvider)
            .Sort(request)
            .Paginate(request);

        return new PagedResult<PoaFile>
        {
            TotalItems = files.Count(),
            Items = result
        };
    }

    /// <summary>
    /// Replaces the stored content first, then renames and updates metadata; everything is saved
    /// together in one Save call.
    /// </summary>
    public async Task<PoaFile> UpdateFile(WFApiData auth, UpdateFileRequest request)
    {
        // The current file name is sent with the new content, so the rename below is a separate
        // step applied only after the content update succeeds.
        var file = _tMnFileManager.GetById(request.AttachmentId);
        var updatedFile = await UpdateContent(auth, request, file.AcFileName);

        // A rename is skipped when the attachment client returns no response, and then null is
        // returned to the caller.
        if (updatedFile is not null && request.FileName != updatedFile.AcFileName)
        {
            updatedFile.AcFileName = request.FileName;
            updatedFile.AdTimeChg = DateTime.Now;
            _tMnFileManager.UpdateFile(updatedFile);
        }

        // Metadata is written even when the content update returned nothing, because this step
        // does not depend on updatedFile.
        if (request.Metadata is not null && request.Metadata.Any())
        {
            var document = new PaDocument
            {
                Id = request.DocumentKey,
                Metadata = request.Metadata
            };

            _tMnDocumentManager.UpdateDocumentMetadata(document);
        }

        _unitOfWork.Save();

        return updatedFile is null ? null : _mapper.Map<PoaFile>(updatedFile);
    }

    private async Task<WebApiDomain.Models.DocumentSystem.TMnFile> UpdateContent(WFApiData auth,
        UpdateFileRequest request, string? fileName)
    {
        var response = await _pAASApiDocumentClient.UpdateAttachment(auth, new UpdateAttachmentRequest
        {
            DocumentKey = request.DocumentKey,
            AttachmentId = request.AttachmentId,
            attachmentFileName = fileName
        }, request.FileBytes);

        // Reloads the file by the id the client returns, so the entity reflects the stored state
        // after replacement.
        return response is null ? null : _tMnFileManager.GetById(response.AttachmentId);
    }
}
