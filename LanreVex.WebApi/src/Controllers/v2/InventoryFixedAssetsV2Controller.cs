/*
 * Serves REST endpoints for fixed-asset inventory count documents, which are stored as THeFacount
 * rows reached through _theFaCountManager. Every action first calls CanAccess on the service and
 * returns Forbid when it fails. Reads project entities to DTOs with AutoMapper. Writes stage
 * changes through the manager's Create, Update or Remove and then commit them with
 * _unitOfWork.Save. Single-document responses are completed with a formatted document type name
 * and clerk display names. The API exposes status as "P" or "N", while storage holds the AcLocked
 * flag: writes store "T" for "P" and "F" for anything else.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers.v2;

[SeltatixAuthorize]
[ApiController]
[Route("api/v2/inventory-fixed-assets")]
public class InventoryFixedAssetsV2Controller : ControllerBase
{
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ITHeFacountManager _theFaCountManager;
    private readonly IInventoryFixedAssetsV2Service _inventoryFixedAssetsService;
    private readonly IDocumentTypeManager _documentTypeManager;
    private readonly ISysUserManager _userManager;
    private readonly IUserAuthV2Service _userAuthService;

    public InventoryFixedAssetsV2Controller(
        IMapper mapper,
        IUnitOfWork unitOfWork,
        ITHeFacountManager theFaCountManager,
        IInventoryFixedAssetsV2Service inventoryFixedAssetsService,
        IDocumentTypeManager documentTypeManager,
        ISysUserManager userManager,
        IUserAuthV2Service userAuthService)
    {
        _mapper = mapper;
        _unitOfWork = unitOfWork;
        _theFaCountManager = theFaCountManager;
        _inventoryFixedAssetsService = inventoryFixedAssetsService;
        _documentTypeManager = documentTypeManager;
        _userManager = userManager;
        _userAuthService = userAuthService;
    }

    [HttpGet]
    public ActionResult<InventoryFixedAssetsV2> Get(string acKey)
    {
        if (!_inventoryFixedAssetsService.CanAccess())
        {
            return Forbid();
        }
        
        // The query is unfiltered here, and the AcKey match is applied to the mapped DTOs. When
        // nothing matches, the action returns null and skips the doc type and clerk lookups.
        var query = _theFaCountManager.Get();

        var dto = _mapper.ProjectTo<InventoryFixedAssetsV2>(query)
            .FirstOrDefault(x => x.AcKey == acKey);

        if (dto == null)
        {
            return null;
        }
        
        // The lookup uses all document types, not only the fixed-asset ones, and takes the first
        // match. DocTypeName stays null when DocType has no match.
        var docTypeName = _documentTypeManager.Get()
            .Where(x => x.AcDocType == dto.DocType)
            .Select(x => FormatDocTypeName(x.AcDocTypeView, x.AcName))
            .FirstOrDefault();

        dto.DocTypeName = docTypeName;
        
        PopulateClerks(dto);
        
        return dto;
    }
    
    [HttpGet("get-default")]
    public ActionResult<InventoryFixedAssetsV2> GetDefault(string selectDocType)
    {
        if (!_inventoryFixedAssetsService.CanAccess())
        {
            return Forbid();
        }

        // With an empty selectDocType, GetDocType returns the first fixed-asset document type, so
        // a new document gets a default type.
        var docType = GetDocType(selectDocType);
        
        return new InventoryFixedAssetsV2
        {
            Type = "O",
            Status = "N",
            Date = DateTime.Now,
            DocType = docType.DocType,
            DocTypeName = docType.DocTypeName
        };
    }

    [HttpPost("list")]
    public ActionResult<PagedResult<InventoryFixedAssetsPagedResult>> GetList(InventoryFixedAssetsPagedRequest request)
    {
        if (!_inventoryFixedAssetsService.CanAccess())
        {
            return Forbid();
        }
        
        // Keyword and doc type filters are combined with AND on the same query. The keyword is a
        // substring match on AcKey only.
        var query = _theFaCountManager.Get();

        // KEYWORD FILTER
        if (!string.IsNullOrEmpty(request.Keywords) && request.Keywords.Length > 0)
        {
            query = query.Where(x => x.AcKey.Contains(request.Keywords));
        }

        if (!string.IsNullOrEmpty(request.DocType))
        {
            query = query.Where(x => x.AcDocType == request.DocType);
        }

        // The helper filters by date according to ItemsDisplayType and the DateFrom/DateTo range
        // before the result rows are shaped.
        var results = InventoryFixedAssetsHelper
            // DATE FILTER
            .DateFilter(query, request.ItemsDisplayType, request.DateFrom, request.DateTo)
            // GENERATE RESULT
            .Select(x => new InventoryFixedAssetsPagedResult
            {
                Qid = x.AnQid,
                AcKey = x.AcKey,
                AcKeyView = x.AcKeyView,
                DocType = x.AcDocType,
                DocTypeName =  x.AcDocType,
                Date = x.AdDate,
                Type = x.AcType,
                Status = x.AcLocked.FlagToBoolean() ? "P" : "N"
            });
        
        // Count runs on the filtered query before paging, so TotalItems is the full match count
        // while Items holds only the requested page.
        return new PagedResult<InventoryFixedAssetsPagedResult>
        {
            TotalItems = results.Count(),
            Items = results.Paginate(request)            
        };
    }

    [HttpPost]
    public ActionResult<InventoryFixedAssetsV2> Create(InventoryFixedAssetsCreate dto)
    {
        if (!_inventoryFixedAssetsService.CanAccess())
        {
            return Forbid();
        }

        // Insert and change timestamps and users are both set to now and the caller. A missing
        // clerk is stored as 0, not null.
        var create = _theFaCountManager.Create(new THeFacount
        {
            AdTimeIns = DateTime.Now,
            AdTimeChg = DateTime.Now,
            AnUserIns = UserClaimsHelper.Id(User),
            AnUserChg = UserClaimsHelper.Id(User),
            AdDate = dto.Date,
            AcLocked = dto.Status == "P" ? "T" : "F",
            AcType = dto.Type,
            AcDocType = dto.DocType,
            AnClerk1 = dto.Clerk1 ?? 0,
            AnClerk2 = dto.Clerk2 ?? 0,
            AnClerk3 = dto.Clerk3 ?? 0
        });

        if (dto.AddItem != null)
        {
            // The item is tied to the new document by the AcKey that Create returned. One Save
            // call follows both the document and the item.
            dto.AddItem.AcKey = create.AcKey;
            _inventoryFixedAssetsService.AddItem(dto.AddItem);
        }
        
        _unitOfWork.Save();
        
        var response = _mapper.Map<InventoryFixedAssetsV2>(create);
        
        // The response takes its doc type name from the fixed-asset types only, unlike Get, which
        // searches all document types.
        var docType = GetDocType(response.DocType);
        
        response.DocTypeName = docType.DocTypeName;
        
        PopulateClerks(response);
        
        return response;
    }

    [HttpPut]
    public ActionResult<InventoryFixedAssetsV2> Update(InventoryFixedAssetsSave dto)
    {
        if (!_inventoryFixedAssetsService.CanAccess())
        {
            return Forbid();
        }
        
        // Without a QId there is nothing to look up, so the action returns null instead of an
        // error.
        if (dto.QId is null)
        {
            return null;
        }

        var update = _theFaCountManager.GetByQid(dto.QId ?? 0).SingleOrDefault();

        // Only status, type and the three clerks are rewritten. Date and doc type keep their
        // stored values.
        update.AcLocked = dto.Status == "P" ? "T" : "F";
        update.AcType = dto.Type;
        update.AnClerk1 = dto.Clerk1 ?? 0;
        update.AnClerk2 = dto.Clerk2 ?? 0;
        update.AnClerk3 = dto.Clerk3 ?? 0;
        
        update = _theFaCountManager.Update(update);
        
        _unitOfWork.Save();
        
        var response = _mapper.Map<InventoryFixedAssetsV2>(update);
        
        var docType = GetDocType(response.DocType);
        
        response.DocTypeName = docType.DocTypeName;
        
        PopulateClerks(response);
        
        return response;
    }

    [HttpDelete]
    public ActionResult<CanDeleteResponse> Delete(int qId)
    {
        if (!_inventoryFixedAssetsService.CanAccess())
        {
            return Forbid();
        }

        var query = _theFaCountManager.Get()
            .Where(x => x.AnQid == qId)
            .FirstOrDefault();

        // A missing document and a locked one are both refused. Response tells them apart as
        // "NOT_FOUND" or "LOCKED", and nothing is removed.
        if (query == null || query.AcLocked.FlagToBoolean())
        {
            return new CanDeleteResponse
            {
                ShowError = true,
                Response = query != null && query.AcLocked.FlagToBoolean() ? "LOCKED" : "NOT_FOUND"
            };
        }
        
        _theFaCountManager.Remove(query);
        _unitOfWork.Save();
        
        return new CanDeleteResponse {ShowError = false};
    }

    [HttpGet("doc-types")]
    public ActionResult<List<ValueLabelDto<string>>> GetDocTypes()
    {
        if (!_inventoryFixedAssetsService.CanAccess())
        {
            return Forbid();
        }

        // Supplies value/label pairs for choosing a document type. Labels use the same format as
        // the DocTypeName fields.
        return _documentTypeManager.GetInventoryFixedAssetsDocumentTypes()
            .Select(x => new ValueLabelDto<string>
            {
                Value = x.AcDocType,
                Label = FormatDocTypeName(x.AcDocTypeView, x.AcName)
            })
            .ToList();
    }

    [HttpGet("clerks")]
    public ActionResult<List<ValueLabelDto<int>>> GetClerks(string search)
    {
        if (!_inventoryFixedAssetsService.CanAccess())
        {
            return Forbid();
        }

        // AsNoTracking keeps these read-only rows out of change tracking. FormatClerkName builds
        // each label from the fetched user fields.
        return _userManager.GetUsers(search)
            .AsNoTracking()
            .Select(x => new ValueLabelDto<int>
            {
                Value = x.AnUserId,
                Label = FormatClerkName(x)
            })
            .ToList();
    }

    [HttpPost]
    [Route("confirm")]
    public ActionResult<bool> Confirm(int qid)
    {
        if (!_inventoryFixedAssetsService.CanAccess())
        {
            return Forbid();
        }
        
        // Returns false when no document has this qid. Otherwise it sets the lock flag and
        // commits, even if the document was already locked.
        var query = _theFaCountManager.GetByQid(qid).SingleOrDefault();
        if (query is null)
        {
            return false;
        }

        query.AcLocked = "T";
        query = _theFaCountManager.Update(query);

        _unitOfWork.Save();
        
        return true;
    }

    [HttpGet]
    [Route("status")]
    public ActionResult<string> Status(int qid)
    {
        if (!_inventoryFixedAssetsService.CanAccess())
        {
            return Forbid();
        }
        
        var status = _theFaCountManager.GetByQid(qid)
            .Select(x => x.AcLocked)
            .SingleOrDefault();
        
        // An empty result means no row was found, or the flag is blank; in that case null is
        // returned instead of a status.
        if (string.IsNullOrEmpty(status))
        {
            return null;
        }
        
        return status.FlagToBoolean() ? "P" : "N";
    }

    #region Private functions
    
    private void PopulateClerks(InventoryFixedAssetsV2 dto)
    {
        // One query fetches up to three users. Each returned user is checked against every slot,
        // so with Clerk1 = 5, Clerk2 = 5 and Clerk3 = null, the single row for user 5 fills
        // ClerkName1 and ClerkName2, and ClerkName3 is left unchanged.
        List<int?> clerkIds = [dto.Clerk1, dto.Clerk2, dto.Clerk3];

        var users = _userManager.Get()
            .Where(x => clerkIds.Contains(x.AnUserId))
            .Select(x => new
            {
                UserId = x.AnUserId,
                Name = FormatClerkName(x)
            })
            .ToList();

        users.ForEach(x =>
        {
            if (x.UserId == dto.Clerk1) dto.ClerkName1 = x.Name;
            if (x.UserId == dto.Clerk2) dto.ClerkName2 = x.Name;
            if (x.UserId == dto.Clerk3) dto.ClerkName3 = x.Name;
        });
    }

    /// <summary>
    /// Returns the matching fixed-asset document type, or the first one when no code is given. It
    /// returns null when nothing matches.
    /// </summary>
    private InventoryFixedAssetsDocType GetDocType(string selectDocType = null)
    {
        var query = _documentTypeManager.GetInventoryFixedAssetsDocumentTypes();

        if (!string.IsNullOrEmpty(selectDocType))
        {
            query = query.Where(x => x.AcDocType == selectDocType);
        }

        return query
            .Select(x => new InventoryFixedAssetsDocType
            {
                DocType = x.AcDocType,
                DocTypeName = FormatDocTypeName(x.AcDocTypeView, x.AcName)
            })
            .FirstOrDefault();
    }

    private static string FormatDocTypeName(string docTypeView, string name)
    {
        // Joins the view code and name with " - ". For example ("A1", "Count") gives "A1 - Count",
        // while ("A1", null) gives just "A1".
        return docTypeView + (string.IsNullOrEmpty(name) ? "" : " - " + name);
    }

    private static string FormatClerkName(VPaSysUsersSelect x)
    {
        // When either name part is present, the label is the name, then a space only if the name
        // is non-empty, then the surname. Surname "Lee" alone gives "Lee"; name "Ann" with a null
        // surname gives "Ann ".
        if (!(string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname)))
        {
            return x.AcName + (string.IsNullOrEmpty(x.AcName) ? "" : " ") + x.AcSurname;
        }

        // With both name parts empty, the label falls back to AcSubjectWorker, or to AcWorker when
        // that is empty too.
        return string.IsNullOrEmpty(x.AcSubjectWorker) ? x.AcWorker : x.AcSubjectWorker;
    }

    #endregion
}
