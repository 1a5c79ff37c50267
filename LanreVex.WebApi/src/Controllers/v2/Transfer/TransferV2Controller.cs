/*
 * Serves the v2 warehouse transfer list and the document-type lookup for transfers. Get prepares
 * sorting on the request and has the move manager build the filtered query. It projects that query
 * to grid rows with AutoMapper, using the caller's localization, and returns one page of rows
 * together with the count and currency sum of the whole filtered set. Failures are logged and
 * answered with 404.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.v2.Transfer;

[Authorize]
[ApiController]
[Route("api/v2/transfer")]
public class TransferV2Controller : ControllerBase
{
    private readonly ILogger<TransferV2Controller> _logger;
    private readonly IMapper _mapper;
    private readonly ISessionCache _sessionCache;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ITheMoveManager _theMoveManager;
    private readonly ISysUserManager _userManager;
    private readonly ITPaSysParamManager _tPaSysParamManager;
    private readonly ITHeMoveItemSerialNoManager _tHeMoveItemSerialNoManager;
    private readonly ITheMoveItemManager _theMoveItemManager;
    private readonly IDocumentTypeManager _documentTypeManager;

    public TransferV2Controller(ILogger<TransferV2Controller> logger, IMapper mapper,
        ISessionCache sessionCache, IUnitOfWork unitOfWork, ITheMoveManager theMoveManager,
        ISysUserManager userManager, ITPaSysParamManager tPaSysParamManager, ITHeMoveItemSerialNoManager tHeMoveItemSerialNoManager,
        ITheMoveItemManager theMoveItemManager, IDocumentTypeManager documentTypeManager)
    {
        _mapper = mapper;
        _logger = logger;
        _sessionCache = sessionCache;
        _unitOfWork = unitOfWork;
        _theMoveManager = theMoveManager;
        _userManager = userManager;
        _tPaSysParamManager = tPaSysParamManager;
        _tHeMoveItemSerialNoManager = tHeMoveItemSerialNoManager;
        _theMoveItemManager = theMoveItemManager;
        _documentTypeManager = documentTypeManager;
    }

    [HttpPost, Route("get")]
    public ActionResult<PagedResult<TransferGridData>> Get(PaMoveListRequest data)
    {
        // Sorting is prepared on the request, passing "AdTimeIns", before the same request object
        // is handed to GetTransfers and Paginate.
        data.PrepareSort("AdTimeIns");
        try
        {
            // ProjectTo yields a query, not a list; the anonymous object supplies the Localization
            // parameter that the mapping configuration can use while projecting.
            var gridData= _mapper
                .ProjectTo<TransferGridData>(_theMoveManager.GetTransfers(data),
                    new {Localization = UserClaimsHelper.Localization(User)});
            var result = new PagedResult<TransferGridData>();
            // Count and Sum each evaluate the whole projected query, so TotalItems and
            // SumCurrencyValue describe every matching transfer, while Items holds only what
            // Paginate selects for this request.
            result.TotalItems = gridData.Count();
            result.Items = gridData.Paginate(data);
            result.SumCurrencyValue = gridData.Sum(s => s.CurrencyValue);
            return result;
        }
        catch (Exception e)
        {
            // Any exception is logged with the serialized request and the caller's domain and
            // username, then answered as 404 rather than rethrown.
            _logger.LogError(new LogModelOut
            {
                Action = "AdvancePaymentV2.Get",
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Message = e.Message,
                Request = JsonConvert.SerializeObject(data),
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });
            return NotFound();
        }
    }

    [HttpGet, Route("get-docTypes")]
    public List<DocumentType> GetDocTypes(string search)
    {
        // The search text goes to the manager unchanged, and ToList runs the projected query
        // before returning.
        return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetWarehouseTransferDocumentTypes(search))
            .ToList();
    }
}
