/*
 * Handles price-change documents: a paged list with net, VAT and gross totals, and adding an item
 * line to an existing document. The list projects the manager's query through AutoMapper. If it
 * fails, it logs the request and user and answers 404. Adding an item runs in a fixed order:
 * insert the line, recalculate the document totals, then read back both the totals and the new
 * line. This order makes the response reflect the insert.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.Move;
using LanreVex.WebApi.Contracts.v2.MoveItem;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.v2.Wholesale;

[Authorize]
[ApiController]
[Route("api/v2/price-change")]
public class PriceChangeV2Controller : ControllerBase
{
    private readonly ILogger<PriceChangeV2Controller> _logger;
    private readonly IMapper _mapper;
     readonly IUserAuthV2Service _userAuthService;
    private readonly ISessionCache _sessionCache;
    private readonly IUnitOfWork _unitOfWork;

  
    private readonly ITheMoveManager _theMoveManager;
    private readonly ISysUserManager _userManager;
    private readonly ITheMoveItemManager _theMoveItemManager;

    public PriceChangeV2Controller(
        ILogger<PriceChangeV2Controller> logger,
        IMapper mapper, IUserAuthV2Service userAuthService,
        ISessionCache sessionCache,
        IUnitOfWork unitOfWork,
        ITheMoveManager theMoveManager,
        ISysUserManager userManager, ITheMoveItemManager theMoveItemManager)
    {
        _mapper = mapper;
        _logger = logger;
        _userAuthService = userAuthService;
        _sessionCache = sessionCache;
        _unitOfWork = unitOfWork;
    
        _theMoveManager = theMoveManager;
        _userManager = userManager;
        _theMoveItemManager = theMoveItemManager;
    }

    [HttpPost]
    [Route("get")]
    public ActionResult<PagedResult<PaMove>> Get(PaMoveListRequest data)
    {
        // The sort column name comes from nameof on the model property, so renaming AdTimeIns
        // keeps this string in step. It is set before the query is built and paginated.
        data.PrepareSort(nameof(WebApiDomain.Models.THeMove.AdTimeIns));
        try
        {
            // The localization is passed as an AutoMapper projection parameter, so mapping
            // expressions that use it see the caller's value inside the query.
            var dataToReturnQuery = _mapper.ProjectTo<PaMove>(_theMoveManager.GetPriceChangeList(data), new {
                Localization = UserClaimsHelper.Localization(User)
            });

            // The totals run over the whole projected query, not just the page. Sum is net: a row
            // with PriceWithVAT 50 and VAT 10 adds 40.
            var response = new PagedResult<PaMove>
            {
                TotalItems = dataToReturnQuery.Count(),
                Items = dataToReturnQuery.Paginate(data),
                Sum = dataToReturnQuery.Sum(s=> s.PriceWithVAT - s.VAT),
                SumVat = dataToReturnQuery.Sum(s=> s.VAT),
                SumWithVat = dataToReturnQuery.Sum(s=> s.PriceWithVAT)
            };
            return response;
        }
        catch (Exception e)
        {
            // Any exception from building, counting, paging or summing the query is logged with
            // the serialized request and the caller's domain and user name. It is then reported as
            // 404 instead of being thrown further.
            _logger.LogError(new LogModelOut
            {
                Action = "PriceChange.Get",
                Area = (int)LogAreaType.API,
                LogLevel = (int)LogLevel.Error,
                Message = e.Message,
                Request = JsonConvert.SerializeObject(data),
                Domain = UserClaimsHelper.Domain(User),
                UserName = UserClaimsHelper.Username(User),
                Status = (int)LogStatusType.Error,
            });
            return NotFound();
        }
    }
    
    [HttpPost]
    [Route("add-new-ident")]
    public ActionResult<SeltatixResponse<InvoiceItemUpdateResponseDto>> AddNewIdent(InvoiceItemCreateData data)
    {
        var result = _theMoveItemManager.AddInvoiceItem(data);
        // Only a Status of "T" carries on. Any other value returns the manager's error inside the
        // response wrapper, and no totals are recalculated.
        if (result.Status != "T")
        {
            return new SeltatixResponse<InvoiceItemUpdateResponseDto>(result.Error);
        }

        // The document header totals are recalculated under the current user's id before being
        // read back. This way the returned InvoiceSum already includes the new line.
        _theMoveManager.MoveUpdateSum(result.AcKey, UserClaimsHelper.Id(User));
        
        var sum = _theMoveManager.GetById(result.AcKey);
        // The new line is found by document key and line number. If it isn't found, 404 is
        // returned even though the totals were already updated.
        var item = _theMoveItemManager.GetPriceChangeItemById(result.AcKey, result.AnNo);
        if (item != null)
        {
            return new SeltatixResponse<InvoiceItemUpdateResponseDto>(new InvoiceItemUpdateResponseDto()
            {
                InvoiceItem = _mapper.Map<InvoiceItemDto>(item),
                InvoiceSum = _mapper.Map<InvoiceSumDto>(sum)
            });
        }
        
        return NotFound();
    }
  }
