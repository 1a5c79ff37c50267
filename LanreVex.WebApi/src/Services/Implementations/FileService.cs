/*
 * Serves file records of a document system. It offers a paged listing, searches by name or by
 * document id, lookup by id, and attachment updates. Both searches first collect the ids of the
 * classifications the user has permissions for, then shape at most `length` rows into search
 * results. `UpdateFile` calls the remote document client first, reloads the file it reports, and
 * renames the file if needed. It then writes document metadata and commits everything with a
 * single `Save`.
 */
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
    IClassificationManager classificationManager,
    IPAASApiDocumentClient pAASApiDocumentClient,
    IMapper mapper,
    IUnitOfWork unitOfWork) : IFileService
{
    private readonly ITMnFileManager _tMnFileManager = tMnFileManager;
    private readonly ITmnDocumentManager _tMnDocumentManager = tMnDocumentManager;
    private readonly IClassificationManager _classificationManager = classificationManager;
    private readonly IPAASApiDocumentClient _pAASApiDocumentClient = pAASApiDocumentClient;
    private readonly IMapper _mapper = mapper;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;

    public PagedResult<PoaFile> GetFiles(FileFilterRequest request)
    {
        // Filters by classification, extension and search term before any projection, sorting or
        // paging.
        var files =
            _tMnFileManager.GetFiles(request.ClassificationId, request.FileExtension, request.SearchTerm);

        var result = files.ProjectTo<PoaFile>(_mapper.ConfigurationProvider)
            .Sort(request)
            .Paginate(request);

        // Counted on the filtered query before paging, so it is the total across all pages, not
        // the page size.
        return new PagedResult<PoaFile>
        {
            TotalItems = files.Count(),
            Items = result
        };
    }

    /// <summary>
    /// Files whose name holds the search term, in the classifications the user may read.
    /// </summary>
    public List<PoaFileSearchResult> SearchFiles(int userId, string searchTerm, int length)
    {
        // A null search term is passed on as an empty string.
        return ToSearchResults(_tMnFileManager.SearchFiles(searchTerm ?? "", ReadableClassifications(userId)), length);
    }

    public List<PoaFileSearchResult> SearchFilesByDocumentIds(int userId, ICollection<int> documentIds, int length)
    {
        return ToSearchResults(_tMnFileManager.GetFilesByDocumentIds(documentIds, ReadableClassifications(userId)), length);
    }

    public PoaFile GetFileById(int id)
    {
        return _mapper.Map<PoaFile>(_tMnFileManager.GetById(id));
    }

    private List<int> ReadableClassifications(int userId)
    {
        // Passes null as the second filter argument and keeps only the classification ids.
        return _classificationManager.GetClassificationsWithPermissions(userId, null).Select(c => c.AnQid).ToList();
    }

    private static List<PoaFileSearchResult> ToSearchResults(IQueryable<WebApiDomain.Models.DocumentSystem.TMnFile> files, int length)
    {
        // `Take` runs before the projection and no ordering is added here, so which rows survive
        // the limit follows the query from the manager. A missing size becomes 0.
        return files.Take(length).Select(f => new PoaFileSearchResult
        {
            Id = f.AnQid,
            Name = f.AcFileName,
            FileSize = f.AnFileSize ?? 0,
            DocumentKey = f.AnDocumentQid,
            DocumentAcKey = f.AnDocument.AcKey,
            DocumentAcKeyView = f.AnDocument.AcKeyView
        }).ToList();
    }

    public async Task<PoaFile> UpdateFile(WFApiData auth, UpdateFileRequest request)
    {
        // The current file name is sent with the content update.
        var file = _tMnFileManager.GetById(request.AttachmentId);
        var updatedFile = await UpdateContent(auth, request, file.AcFileName);

        // Renames only when the remote update returned a file and the requested name differs. The
        // change time is then set to local now.
        if (updatedFile is not null && request.FileName != updatedFile.AcFileName)
        {
            updatedFile.AcFileName = request.FileName;
            updatedFile.AdTimeChg = DateTime.Now;
            _tMnFileManager.UpdateFile(updatedFile);
        }

        // Metadata is written even when the content update returned nothing.
        if (request.Metadata is not null && request.Metadata.Any())
        {
            var document = new PaDocument
            {
                Id = request.DocumentKey,
                Metadata = request.Metadata
            };

            _tMnDocumentManager.UpdateDocumentMetadata(document);
        }

        // One commit covers both the rename and the metadata change.
        _unitOfWork.Save();

        // Returns null when the remote client gave no response.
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

        // Reloads by the attachment id from the response, not the one in the request.
        return response is null ? null : _tMnFileManager.GetById(response.AttachmentId);
    }
}
