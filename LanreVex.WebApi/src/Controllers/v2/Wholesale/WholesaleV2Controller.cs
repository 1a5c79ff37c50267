/*
 * Serves the wholesale-document HTTP API. It lists documents with paging and totals, and it loads
 * an existing document or prepares an unsaved new one. It also adds, updates and removes document
 * items, changes the fiscal buyer, and supplies lookup lists for the entry form. The injected
 * managers do the data work, and AutoMapper projects their results into contract types. Every
 * action reads the current user's id, localization, domain or username from the claims through
 * UserClaimsHelper. Item updates follow a fixed sequence: the item is written, retried when
 * needed, its component goods are adjusted, the document totals are recalculated, and the document
 * is reloaded so the response carries fresh sums.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using SELTATIX.Contracts.Enums;
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Controllers.v2.Wholesale
{

    /// <summary>
    /// Every action requires an authenticated user, and all routes sit under api/v2/wholesale.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/v2/wholesale")]
    public class WholesaleV2Controller : ControllerBase
    {
        /// <summary>
        /// Collaborators injected by the container; the constructor only stores them, and no action
        /// changes them afterwards.
        /// </summary>
        private readonly ILogger<WholesaleV2Controller> _logger;
        private readonly IMapper _mapper;
        private readonly IUserAuthV2Service _userAuthService;
        private readonly ISessionCache _sessionCache;

        private readonly IUnitOfWork _unitOfWork;
        private readonly ITheMoveManager _theMoveManager;
        private readonly ISysUserManager _userManager;
        private readonly IPAASApiDocumentClient _pAASApiDocumentClient;
        private readonly TaskController _taskController;
        private readonly ILinkMoveMove _linkMoveMove;
        private readonly ITHeLinkMoveItemMoveItemManager _tHeLinkMoveItemMoveItemManager;
        private readonly ITHeLinkMoveItemOrderItemManager _tHeLinkMoveItemOrderItemManager;
        private readonly ITheOrderManager _theOrderManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly IVHeViewDocAdvanceManager _vHeViewDocAdvanceManager;
        private readonly IVHeViewDocMoveManager _vHeViewDocMoveManager;
        private readonly IVHeSetPayRefTemplateManager _vHeSetPayRefTemplateManager;
        private readonly ITaxManager _taxManager;

        private readonly IMeasurementUnitManager _measurementUnitManager;
        private readonly IDocTextManager _docTextManager;
        private readonly ISubjectManager _subjectManager;
        private readonly IPaymentMethodManager _paymentMethodManager;
        private readonly ICurrencyManager _currencyManager;
        private readonly ITheSetDelMetManager _theSetDelMetManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ITHeMoveItemSerialNoManager _tHeMoveItemSerialNoManager;
        private readonly ITheMoveItemManager _theMoveItemManager;
        private readonly IFiscalWorkPlaceCashManager _fiscalWorkPlaceCashManager;

        /// <summary>
        /// TaskController is requested as a concrete class rather than an interface, so the
        /// container must have it registered as a service for this controller to be created.
        /// </summary>
        public WholesaleV2Controller(ILogger<WholesaleV2Controller> logger,
                            IMapper mapper,
                            IUserAuthV2Service userAuthService,
                            ISessionCache sessionCache,
                            IUnitOfWork unitOfWork,
                            ITheMoveManager theMoveManager,
                            ISysUserManager userManager,
                            IPAASApiDocumentClient pAASApiDocumentClient,
                            TaskController taskController,
                            ILinkMoveMove linkMoveMove,
                            ITHeLinkMoveItemMoveItemManager tHeLinkMoveItemMoveItemManager,
                            ITHeLinkMoveItemOrderItemManager tHeLinkMoveItemOrderItemManager,
                            ITheOrderManager theOrderManager,
                            IDocumentTypeManager documentTypeManager,
                            IVHeViewDocAdvanceManager vHeViewDocAdvanceManager,
                            IVHeViewDocMoveManager vHeViewDocMoveManager,
                            IVHeSetPayRefTemplateManager vHeSetPayRefTemplateManager,
                            ITaxManager taxManager,
                            IMeasurementUnitManager measurementUnitManager,
                            IDocTextManager docTextManager,
                            ISubjectManager subjectManager,
                            IPaymentMethodManager paymentMethodManager,
                            ICurrencyManager currencyManager,
                            ITheSetDelMetManager theSetDelMetManager,
                            ITPaSysParamManager tPaSysParamManager,
                            ITHeMoveItemSerialNoManager tHeMoveItemSerialNoManager,
                            ITheMoveItemManager theMoveItemManager,
                            IFiscalWorkPlaceCashManager fiscalWorkPlaceCashManager)
        {
            _mapper = mapper;
            _logger = logger;
            _userAuthService = userAuthService;
            _sessionCache = sessionCache;
            _unitOfWork = unitOfWork;
            _theMoveManager = theMoveManager;
            _userManager = userManager;
            _pAASApiDocumentClient = pAASApiDocumentClient;
            _taskController = taskController;
            _linkMoveMove = linkMoveMove;
            _tHeLinkMoveItemMoveItemManager = tHeLinkMoveItemMoveItemManager;
            _tHeLinkMoveItemOrderItemManager = tHeLinkMoveItemOrderItemManager;
            _theOrderManager = theOrderManager;
            _documentTypeManager = documentTypeManager;
            _vHeViewDocAdvanceManager = vHeViewDocAdvanceManager;
            _vHeViewDocMoveManager = vHeViewDocMoveManager;
            _vHeSetPayRefTemplateManager = vHeSetPayRefTemplateManager;
            _taxManager = taxManager;
            _measurementUnitManager = measurementUnitManager;
            _docTextManager = docTextManager;
            _subjectManager = subjectManager;
            _paymentMethodManager = paymentMethodManager;
            _currencyManager = currencyManager;
            _theSetDelMetManager = theSetDelMetManager;
            _tPaSysParamManager = tPaSysParamManager;
            _tHeMoveItemSerialNoManager = tHeMoveItemSerialNoManager;
            _theMoveItemManager = theMoveItemManager;
            _fiscalWorkPlaceCashManager = fiscalWorkPlaceCashManager;
        }

        /// <summary>
        /// Returns one page of documents together with counts and totals that cover the whole
        /// filtered set, not just the page.
        /// </summary>
        [HttpPost]
        [Route("get")]
        public ActionResult<PagedResult<WholesaleGridData>> Get(PaMoveListRequest data)
        {
            // The request's sort settings are prepared before the query is built, with "AdTimeIns"
            // passed in, so Paginate below works from the prepared sort.
            data.PrepareSort("AdTimeIns");

            try
            {
                var locCode = UserClaimsHelper.Localization(User);
                var lcWholesale = _theMoveManager.Get(data);
                // The anonymous object fills the mapping parameter named localization, so
                // localized grid values are resolved inside the projection while the result is
                // still a query.
                var lcWholesaleQuery = _mapper.ProjectTo<WholesaleGridData>(lcWholesale, new { localization = locCode });
                var pagedResult = new PagedResult<WholesaleGridData>();
                // The count, and every sum below, runs over the full projected query; each call
                // enumerates that query again, separately from the page taken by Paginate.
                pagedResult.TotalItems = lcWholesaleQuery.Count();
                pagedResult.Items = lcWholesaleQuery.Paginate(data);
                // The net amount is derived per row; for example, a row with PriceWithVAT 122 and
                // VAT 22 adds 100 to Sum.
                pagedResult.Sum = lcWholesaleQuery.Sum(s => s.PriceWithVAT - s.VAT);
                pagedResult.SumVat = lcWholesaleQuery.Sum(s => s.VAT);
                pagedResult.SumWithVat = lcWholesaleQuery.Sum(s => s.PriceWithVAT);
                pagedResult.SumCurrencyValue = lcWholesaleQuery.Sum(s => s.CurrencyValue);
                return pagedResult;
            }
            catch (Exception ex)
            {
                // Any failure is logged with the serialized request and answered with 404 instead
                // of letting the exception reach the caller.
                _logger.LogError(new LogModelOut()
                {
                    Action = "Move.Get",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return NotFound();
            }
        }

        /// <summary>
        /// With no key the action returns an unsaved template for a new document; with a key it
        /// returns the stored document plus lock and setting flags.
        /// </summary>
        [HttpGet]
        [Route("get-by-id/{acKey?}")]
        public async Task<ActionResult<PaMove>> GetById(string acKey)
        {
            try
            {
                // The first system-parameter row is used by both branches; if there is none,
                // reading its properties throws, and the catch below answers with 400.
                var tPaSysParam = _tPaSysParamManager.Get().FirstOrDefault();
                if (string.IsNullOrEmpty(acKey))
                {
                    // One timestamp is shared by the document, invoice and VAT dates so all three
                    // match. Exchange rate 1 and the primary currency set a home-currency default,
                    // and the clerk is the calling user.
                    var dtNow = DateTime.Now;
                    var newMove = new PaMove
                    {
                        Date = dtNow,
                        InvoiceDate = dtNow,
                        DateVAT = dtNow,
                        FxRate = 1,
                        Currency = tPaSysParam.AcPrimCurrency,
                        RefCode = "99",
                        ClerkId = UserClaimsHelper.Id(User),
                        Clerk = _mapper.ProjectTo<PaSysUser>(_userManager.Get().Where(x => x.AnUserId == UserClaimsHelper.Id(User))).FirstOrDefault()
                    };
                    return newMove;
                }

                // The localization is passed through the mapping options so localized members of
                // PaMove are resolved during Map.
                var tHeMove = _theMoveManager.GetById(acKey);
                var outputModel = _mapper.Map<PaMove>(tHeMove, opt => { opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User); });
                // A null result or an empty error text means no period blocks the document; any
                // error text marks it locked and is passed on to the client.
                var testPeriodsResult = _theMoveManager.TestAllPeriods(acKey, UserClaimsHelper.Id(User));
                if (testPeriodsResult == null || string.IsNullOrEmpty(testPeriodsResult.Error))
                {
                    outputModel.IsTaxPeriodLocked = false;
                }
                else
                {
                    outputModel.IsTaxPeriodLocked = true;
                    outputModel.TaxPeriodError = testPeriodsResult.Error;
                }
                // Two system settings are copied onto the document so the client can apply them
                // without a separate request.
                outputModel.SysParamCalcInvoOutFallDue = tPaSysParam.AcCalcInvoOutFallDue;
                outputModel.SysParamCalcInvoOutFxrate = tPaSysParam.AcCalcInvoOutFxrate;

                // When the document type navigation is not loaded, DocTypeIsInitialized keeps its
                // default value.
                if (tHeMove.AcDocTypeNavigation != null)
                {
                    // Outside the Macedonian localization the document type always counts as
                    // initialized. In Macedonia it counts only when its work place has an initial
                    // cash entry for today.
                    outputModel.DocTypeIsInitialized = UserClaimsHelper.Localization(User) != Code.MK ? true : _fiscalWorkPlaceCashManager.GetWorkPlaceInitialToday(tHeMove.AcDocTypeNavigation.AcWorkPlace)!= null;
                }

                return outputModel;
            }
            catch (Exception ex)
            {
                // Errors are logged with the requested key and answered with 400.
                _logger.LogError(new LogModelOut()
                {
                    Action = "Wholesale.get-by-id",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return BadRequest();
            }
        }

        /// <summary>
        /// Creates or updates one document item, then returns the item result together with
        /// recalculated document totals.
        /// </summary>
        [HttpPost]
        [Route("update-ident")]
        public ActionResult<InvoiceItemUpdateDataResponse> UpdateIdent(CalculateAndUpdateIdent data)
        {
            // model refers to the same object as data.InvoiceItemUpdateData, so the assignments
            // made through data below are also seen through model.
            var model = data.InvoiceItemUpdateData;
            var theMove = _theMoveManager.GetById(data.InvoiceItemUpdateData.AcKey);
            // A missing document, or one with fiscal status "4", is refused before anything is
            // written.
            if (theMove == null || theMove.AcFiscStatus == "4")
            {
                return Forbid();
            }
            // Before saving, the author is set to a fixed value, the pack quantity is derived from
            // the ident and quantity, and the rebate becomes the sum of the three rebates; for
            // example, 5, 2 and 1 give 8.
            data.InvoiceItemUpdateData.Author = "PrometIzd";
            data.InvoiceItemUpdateData.PackQuantity = _tHeMoveItemSerialNoManager.GetPackQty(model.Ident, model.Quantity);
            data.InvoiceItemUpdateData.Rabate = data.InvoiceItemUpdateData.Rabate1 + data.InvoiceItemUpdateData.Rabate2 + data.InvoiceItemUpdateData.Rabate3;
            // The first write uses the caller's IsCreate flag.
            var response = _theMoveItemManager.UpdateInvoiceItem(model, theMove, UserClaimsHelper.Id(User), data.IsCreate);
            // For status "78" with an error text, the item is written again with quantity 0 as an
            // update, and the first error is copied onto the new response so the client still
            // receives it.
            if (response != null && !string.IsNullOrEmpty(response.Error) && response.Status == "78")
            {
                model.Quantity = 0;
                var newResponse = _theMoveItemManager.UpdateInvoiceItem(model, theMove, UserClaimsHelper.Id(User), false);
                newResponse.Error = response.Error;
                response = newResponse;
            }
            // Only on status "T" is the item reread to fill in the serial number, maximum rebate
            // and item-set type.
            if (response.Status == "T")
            {
                var moveItemWithExcise = _theMoveItemManager.GetMoveItemWithExcise(model.AcKey, model.AnNo);
                if (moveItemWithExcise != null)
                {
                    response.SerialNo = moveItemWithExcise.TheSetItemNavigationAcSerialNo;
                    response.MaxRebate = moveItemWithExcise.MaxRebate;
                    response.SetOfItemType = moveItemWithExcise.TheSetItemTypeNavigationAcType;
                }
                // For an update of an existing line (AnNo above 0) of type "G" whose requested
                // quantity differs from the stored AnQty, each component-goods row of that line is
                // updated with flag "F".
                if (!data.IsCreate)
                {
                    if (model.AnNo > 0 && model.SetItemType == "G" && model.Quantity != moveItemWithExcise.AnQty)
                    {
                        List<GetItemCompGds> CompGds = _theMoveItemManager.GetItemCompGds(model.AcKey, model.AnNo);
                        foreach (var compGd in CompGds)
                        {
                            _theMoveItemManager.UpdateItemCompGdsQty(compGd, UserClaimsHelper.Id(User), "F");
                        }
                    }

                }
            }
            // Totals are recalculated first and the document reloaded second; the reload alone
            // would return the totals from before this change.
            _theMoveManager.MoveUpdateSum(model.AcKey, UserClaimsHelper.Id(User));
            // The response sums come from the reloaded document: AnValue, AnForPay, AnVat and
            // AnDiscount.
            theMove = _theMoveManager.Reload(theMove);
            response.Sum = theMove.AnValue;
            response.SumWithVat = theMove.AnForPay;
            response.SumVat = theMove.AnVat;
            response.SumDiscount = theMove.AnDiscount;
            return response;
        }

        /// <summary>
        /// Uses the same guard as UpdateIdent: a missing document or fiscal status "4" is refused.
        /// Otherwise the line with the given number is removed, and the manager's response is
        /// returned unchanged.
        /// </summary>
        [HttpGet]
        [Route("remove-ident")]
        public ActionResult<InvoiceItemRemoveDataResponse> RemoveIdent(string acKey, int anNo)
        {
            var theMove = _theMoveManager.GetById(acKey);
            if (theMove == null || theMove.AcFiscStatus == "4")
            {
                return Forbid();
            }
            return _theMoveItemManager.RemoveInvoiceItem(new InvoiceItemRemoveData()
            {
                AcKey = acKey,
                AnNo = anNo,
            });
        }

        /// <summary>
        /// Returns the wholesale document types matching the search text, projected into
        /// DocumentType contracts.
        /// </summary>
        [HttpGet]
        [Route("get-docTypes")]
        public List<DocumentType> GetDocTypes(string search)
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetWholesaleDocTypes(false, search)).ToList();
        }

        /// <summary>
        /// Runs two steps in order: the fiscal buyer change is applied first, and the document is
        /// then reread so the subject change works on the state the first step left behind.
        /// </summary>
        [HttpPost]
        [Route("change-fisc-buyer")]
        public ActionResult ChangeFiscBuyer(ChangeFiscBuyerRequest model)
        {
            try
            {
                _theMoveManager.MoveChangeFiscBuyer(model.AcKey, model.Subject, model.ChangePayMethod, UserClaimsHelper.Id(User));
                var theMove = _theMoveManager.GetById(model.AcKey);
                // The subject change receives the third-party flag from the request and the user's
                // localization, and false is passed for its third argument.
                _theMoveManager.MoveSubjectCh(theMove, model.Subject, false, model.ChangeThirdParty, UserClaimsHelper.Id(User), UserClaimsHelper.Localization(User));
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "WholesaleV2.MoveChangeFiscBuyer",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                // Failures while changing the buyer are logged and returned as 400.
                return BadRequest();
            }
        }

        /// <summary>
        /// Gathers every lookup list the wholesale form needs into one response; each list is
        /// materialized with ToList before returning, and the searchable sources are called with
        /// empty search text.
        /// </summary>
        [HttpGet]
        [Route("form-filters")]
        public WholesaleFormFiltersDto GetFormFilters()
        {
            return new WholesaleFormFiltersDto
            {
                PaymentMethods = _mapper.ProjectTo<PaymentMethodDto>(_paymentMethodManager.GetFiltered(null, false, UserClaimsHelper.Localization(User))).ToList(),
                Warehouses = _mapper.ProjectTo<ValueLabelDto<string>>(_subjectManager.GetWarehouses(false, "")).ToList(),
                DocType = _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetWholesaleDocTypes(false, "")).ToList(),
                Departments = _mapper.ProjectTo<ValueLabelDto<string>>(_subjectManager.GetDepartments()).ToList(),
                RefCodes = _mapper.ProjectTo<ValueLabelDto<string>>(_vHeSetPayRefTemplateManager.Get()).ToList(),
                Currencies = _mapper.ProjectTo<ValueLabelDto<string>>(_currencyManager.Get()).ToList(),
                DeliveryTypes = _mapper.ProjectTo<ValueLabelDto<string>>(_theSetDelMetManager.Get("")).ToList(),
                Users = _mapper.ProjectTo<ValueLabelDto<string>>(_userManager.GetUsers("")).ToList(),
                Statements = _mapper.ProjectTo<StatementDto>(_docTextManager.Get()).ToList()
            };
        }
    }
}
