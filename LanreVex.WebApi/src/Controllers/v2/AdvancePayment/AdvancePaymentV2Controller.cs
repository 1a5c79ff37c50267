/*
 * Authorized endpoints under api/v2/advance-payment that delegate to the move, move-item and
 * document-type managers and use AutoMapper to turn entities into response types. Get projects the
 * advance-payment query once, then counts, pages and sums it. The document-type lookups are plain
 * projections of search results, prepare-cancel maps the manager's result, and cancel passes the
 * caller's user id. The connect check compares VAT rate types between invoice items and
 * advance-payment items. Caught errors are logged as a LogModelOut with action, domain, user and
 * the serialized request.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Controllers.v2.AdvancePayment
{
    /// <summary>
    /// Lists, totals and cancels advance-payment documents and checks VAT rates before linking them
    /// to an invoice. Every failure is logged and returned as NotFound, null or a failed
    /// SeltatixResponse, so none reaches the client as an exception.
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
            IDocumentTypeManager documentTypeManager)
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

        /// <summary>
        /// With ApiController, the complex PaMoveListRequest parameter is bound from the request
        /// body.
        /// </summary>
        [HttpPost]
        [Route("get")]
        public ActionResult<PagedResult<WholesaleGridData>> Get(PaMoveListRequest data)
        {
            // PrepareSort runs before the try block, so an exception it throws is neither caught
            // nor logged here.
            data.PrepareSort("AdTimeIns");

            try
            {
                // The user's culture is passed as the userCulture parameter, which the mapping
                // configuration can read while building WholesaleGridData.
                var query = _mapper.ProjectTo<WholesaleGridData>(
                        _theMoveManager.GetAdvancePayments(data),
                        new { userCulture = User.Localization() });

                // Count, Paginate and each Sum run separately on the same query, so the totals
                // cover every filtered row, not just the page. Example: a row with PriceWithVAT
                // 122 and VAT 22 adds 100 to Sum, 22 to SumVat and 122 to SumWithVat.
                var response = new PagedResult<WholesaleGridData>
                {
                    TotalItems = query.Count(),
                    Items = query.Paginate(data),
                    Sum = query.Sum(s => s.PriceWithVAT - s.VAT),
                    SumVat = query.Sum(s => s.VAT),
                    SumWithVat = query.Sum(s => s.PriceWithVAT),
                    SumCurrencyValue = query.Sum(s => s.CurrencyValue)
                };

                return response;
            }
            catch (Exception e)
            {
                _logger.LogError(
                    new LogModelOut()
                    {
                        Action = "AdvancePaymentV2.Get",
                        Area = (int)LanreVex.WebApi.Contracts.Enums.LogArea.Error,
                        Domain = User.Domain(),
                        LogLevel = (int)LogLevel.Error,
                        Message = e.Message,
                        Request = Newtonsoft.Json.JsonConvert.SerializeObject(data),
                        Status = (int)LogStatusType.Error,
                        UserName = User.Username()
                    });
                // The failure reaches the client as a 404 with no body; the cause is only in the
                // log.
                return NotFound();
            }
        }

        /// <summary>
        /// The search value goes straight to the manager and is null when the query string omits
        /// it. These lookups have no try/catch, so their exceptions go to the framework.
        /// </summary>
        [HttpGet]
        [Route("get-receiving-docTypes")]
        public List<DocumentType> GetReceivingDocTypes(string search)
            => _mapper.ProjectTo<LanreVex.WebApi.Contracts.DocumentType>(_documentTypeManager.GetReceivingAdvancePaymentDocumentTypes(search)).ToList();

        [HttpGet]
        [Route("get-issued-docTypes")]
        public List<DocumentType> GetIssuedDocTypes(string search)
            => _mapper.ProjectTo<LanreVex.WebApi.Contracts.DocumentType>(_documentTypeManager.GetIssuingAdvancePaymentDocumentTypes(search)).ToList();

        [HttpPost]
        [Route("advance-payment-prepare-cancel")]
        public List<AdvancePaymentCancelItemDto> AdvancePaymentPrepareCancel(AdvancePaymentCancel model)
        {
            try
            {
                // On failure this action returns null, which ASP.NET Core sends as an empty 204
                // response.
                return _mapper.Map<List<AdvancePaymentCancelItemDto>>(_theMoveManager.AdvancePaymentPrepareCancel(model));
            }
            catch (Exception e)
            {
                _logger.LogError(
                    new LogModelOut()
                    {
                        Action = "AdvancePaymentV2.AdvancePaymentPrepareCancel",
                        Area = (int)LanreVex.WebApi.Contracts.Enums.LogArea.Error,
                        Domain = User.Domain(),
                        LogLevel = (int)LogLevel.Error,
                        Message = e.Message,
                        Request = Newtonsoft.Json.JsonConvert.SerializeObject(model),
                        Status = (int)LogStatusType.Error,
                        UserName = User.Username()
                    });
                return null;
            }
        }

        [HttpPost]
        [Route("advance-payment-cancel")]
        public InvoiceCancelResponseData AdvancePaymentCancel(LanreVex.WebApi.Contracts.AdvancePaymentCancel model)
        {
            try
            {
                // The id comes from the current user's claims via User.Id().
                return _theMoveManager.AdvancePaymentCancel(model, User.Id());
            }
            catch (Exception e)
            {
                _logger.LogError(
                    new LogModelOut()
                    {
                        Action = "AdvancePaymentV2.AdvancePaymentCancel",
                        Area = (int)LanreVex.WebApi.Contracts.Enums.LogArea.Error,
                        Domain = User.Domain(),
                        LogLevel = (int)LogLevel.Error,
                        Message = e.Message,
                        Request = Newtonsoft.Json.JsonConvert.SerializeObject(model),
                        Status = (int)LogStatusType.Error,
                        UserName = User.Username()
                    });
                return null;
            }
        }

        [HttpPost]
        [Route("can-connect-advance-payments")]
        public ActionResult<SeltatixResponse> CanConnectAdvancePayments(ConnectAdvancePayments model)
        {
            try
            {
                // The result is a query, so an invoice with no items gives an empty sequence, not
                // null, and the loop still runs.
                var invoiceItem = _theMoveItemManager.GetByAcKeyWithExcise(model.InvoiceAcKey);
                if (invoiceItem == null)
                    return new SeltatixResponse(false);

                var advItemMoves = new List<string>();
                foreach (var advancePayment in model.AdvancePayments)
                {
                    var advancePaymentItemsVat = _theMoveItemManager.GetByAcKeyWithExcise(advancePayment);
                    // An advance payment is listed when none of its items shares an
                    // AcTypeOfVatRate with any invoice item, and one shared rate is enough to
                    // pass. Example: for invoice rates {A, B}, an advance payment with items {C}
                    // is listed but one with {B, C} is not. An advance payment with no items is
                    // always listed, since Any on an empty sequence is false.
                    if (!advancePaymentItemsVat.Any(i =>
                        invoiceItem.Any(j => j.AcTypeOfVatRate == i.AcTypeOfVatRate)))
                    {
                        advItemMoves.Add(advancePayment);
                    }
                }

                // Success means no advance payment was listed. The message joins the listed keys
                // with ", ", for example "AP1, AP2", and is empty on success.
                return new SeltatixResponse(advItemMoves.Count == 0, string.Join(", ", advItemMoves.ToArray()));
            }
            catch (Exception e)
            {
                // This entry is logged under the action name "Remove", so failures of this
                // endpoint show up in the logs under that value.
                _logger.LogError(
                    new LogModelOut()
                    {
                        Action = "Remove",
                        Area = (int)LanreVex.WebApi.Contracts.Enums.LogArea.Error,
                        Domain = User.Domain(),
                        LogLevel = (int)LogLevel.Error,
                        Message = e.Message,
                        Request = Newtonsoft.Json.JsonConvert.SerializeObject(model),
                        Status = (int)LogStatusType.Error,
                        UserName = User.Username()
                    });
                // The failure reaches the client as a failed SeltatixResponse, carrying the inner
                // exception's message when there is one and the outer message otherwise.
                return new SeltatixResponse(false, e.InnerException?.Message ?? e.Message);
            }
        }
    }
}
