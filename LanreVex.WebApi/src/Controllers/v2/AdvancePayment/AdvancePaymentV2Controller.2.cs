/*
 * Serves the advance payment screens over HTTP. It offers a paged, totalled grid of advance
 * payment moves, lookups of receiving and issuing document types by search text, and a two-step
 * cancel: one call prepares the cancel items and another performs the cancel for the current user.
 * Each action hands its work to an injected manager and shapes the result with AutoMapper. The
 * grid and cancel actions catch any exception, log it with the serialized request, and answer with
 * NotFound or null instead of letting it propagate.
 */
namespace LanreVex.WebApi.Controllers.v2.AdvancePayment
{
    using System.Collections.Generic;
    using System.Linq;
    using AutoMapper.QueryableExtensions;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Logging;
    using Newtonsoft.Json;

    using LanreVex.WebApi.Contracts;
    using WebApi.Helpers;

    using LanreVex.WebApiDomain;
    using LanreVex.WebApiDomain.Extensions;
    using LanreVex.WebApiDomain.Managers.Interfaces;

    using AutoMapper;

    /// <summary>
    /// Uses the standard Authorize attribute, unlike the SeltatixAuthorize used by the other v2
    /// controllers.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/v2/advance-payment")]
    public class AdvancePaymentV2Controller : ControllerBase
    {
        private readonly ILogger<AdvancePaymentV2Controller> _logger;
        private readonly IMapper _mapper;
        private readonly ISessionCache _sessionCache;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITheMoveManager _theMoveManager;
        private readonly ISysUserManager _userManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ITHeMoveItemSerialNoManager _tHeMoveItemSerialNoManager;
        private readonly ITheMoveItemManager _theMoveItemManager;
        private readonly IDocumentTypeManager _documentTypeManager;

        public AdvancePaymentV2Controller(
            ILogger<AdvancePaymentV2Controller> logger,
            IMapper mapper,
            ISessionCache sessionCache,
            IUnitOfWork unitOfWork,
            ITheMoveManager theMoveManager,
            ISysUserManager userManager,
            ITPaSysParamManager tPaSysParamManager,
            ITHeMoveItemSerialNoManager tHeMoveItemSerialNoManager,
            ITheMoveItemManager theMoveItemManager,
            IDocumentTypeManager documentTypeManager
        )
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

        [HttpPost]
        [Route("get")]
        public ActionResult<PagedResult<WholesaleGridData>> Get(PaMoveListRequest data)
        {
            // The same request object is later passed to Paginate, so PrepareSort is called with
            // AdTimeIns first, before any query is built or read.
            data.PrepareSort("AdTimeIns");
            try
            {
                // AutoMapper parameterized projection: the anonymous object supplies the value for
                // a parameter named localization that the WholesaleGridData mapping can read, so
                // the caller's localization shapes the projected rows inside the query.
                var model = _mapper.ProjectTo<WholesaleGridData>(
                    _theMoveManager.GetAdvancePayments(data),
                    new { localization = User.Localization() }
                );

                // The count and totals are taken from the unpaginated projection, so they cover
                // every matching row, while Items holds only the requested page. Each Count and
                // Sum is a separate evaluation of the query. Example: a row with PriceWithVAT 122
                // and VAT 22 adds 100 to Sum, 22 to SumVat and 122 to SumWithVat.
                return new PagedResult<WholesaleGridData>
                {
                    TotalItems = model.Count(),
                    Items = model.Paginate(data),
                    Sum = model.Sum(s => s.PriceWithVAT - s.VAT),
                    SumVat = model.Sum(s => s.VAT),
                    SumWithVat = model.Sum(s => s.PriceWithVAT),
                    SumCurrencyValue = model.Sum(s => s.CurrencyValue)
                };
            }
            catch (System.Exception ex)
            {
                // The request is serialized with Json.NET into the log entry, so the input that
                // failed is kept alongside the exception message.
                _logger.LogError(new LogModelOut()
                {
                    Area = 1,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Status = 0,
                    Action = "AdvancePaymentV2.Get",
                    UserName = User.Username(),
                    Request = JsonConvert.SerializeObject(data),
                });
                // After logging, any failure is reported to the client as 404, whatever its cause.
                return NotFound();
            }
        }

        [HttpGet]
        [Route("get-receiving-docTypes")]
        public List<DocumentType> GetReceivingDocTypes(string search)
        {
            // The search text goes straight to the manager, and ToList runs the projected query so
            // the response holds materialized items.
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetReceivingAdvancePaymentDocumentTypes(search)).ToList();
        }

        [HttpGet]
        [Route("get-issued-docTypes")]
        public List<DocumentType> GetIssuedDocTypes(string search)
        {
            // This has the same shape as the receiving lookup, but it is backed by the manager's
            // issuing advance payment document types.
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetIssuingAdvancePaymentDocumentTypes(search)).ToList();
        }

        [HttpPost]
        [Route("advance-payment-prepare-cancel")]
        public List<LanreVex.WebApi.Contracts.v2.AdvancePaymentCancelItemDto> AdvancePaymentPrepareCancel(AdvancePaymentCancel model)
        {
            try
            {
                // The manager's result for the cancel request is mapped into a list of v2 cancel
                // item DTOs.
                return _mapper.Map<List<LanreVex.WebApi.Contracts.v2.AdvancePaymentCancelItemDto>>(_theMoveManager.AdvancePaymentPrepareCancel(model));
            }
            catch (System.Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Area = 1,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Status = 0,
                    Action = "AdvancePaymentV2.AdvancePaymentPrepareCancel",
                    UserName = User.Username(),
                    Request = JsonConvert.SerializeObject(model),
                });
                // On failure the error is logged and null is returned, so the client gets no items
                // rather than an error status.
                return null;
            }
        }

        [HttpPost]
        [Route("advance-payment-cancel")]
        public InvoiceCancelResponseData AdvancePaymentCancel(AdvancePaymentCancel model)
        {
            try
            {
                // The caller's id from User.Id() is passed along with the cancel request, and the
                // manager's response is returned as is.
                return _theMoveManager.AdvancePaymentCancel(model, User.Id());
            }
            catch (System.Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Area = 1,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Status = 0,
                    Action = "AdvancePaymentV2.AdvancePaymentCancel",
                    UserName = User.Username(),
                    Request = JsonConvert.SerializeObject(model),
                });
                // As in the prepare step, a failure is logged and answered with null.
                return null;
            }
        }
    }
}
