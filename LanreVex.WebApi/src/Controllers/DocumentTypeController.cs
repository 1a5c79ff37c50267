/*
 * Serves HTTP endpoints for document type settings. Most read actions take a query or sequence
 * from a manager, map it with AutoMapper into a response contract and, for several lists, enrich
 * each item from the caller's localization and fiscalization claims. Create and Update build or
 * load a TPaSetDocType entity, map the request onto it and derive the serial-number flags. They
 * then write the related working-place, HE, DE, Vet and Serbian fiscal settings rows through their
 * managers and commit through the shared unit of work. The fiscal printer actions walk from type
 * to working place to device to template. Remove and CopyStatus log failures and report them in
 * the response.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFClient.Interfaces;
using SELTATIX.Contracts.Enums;
using Localization = SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Web API controller for document types. It lists document types per business area, serves
    /// lookups and fiscal device settings, and handles create, update, delete and status copy.
    /// Every action requires an authenticated user.
    /// </summary>
    [Authorize, ApiController, Route("api/[controller]")]
    public class DocumentTypeController : ControllerBase
    {
        /// <summary>
        /// Bound from the options at construction, so the value is captured once and not read
        /// through IOptions on each request.
        /// </summary>
        private readonly AppSettings _appSettings;
        /// <summary>
        /// Supplies the per-area document type lists, the lookup sources, the security rows behind
        /// the auth actions and the cash register sets. Most of its results are passed to
        /// ProjectTo, which needs an IQueryable.
        /// </summary>
        private readonly IDocumentTypeManager _documentTypeManager;
        /// <summary>
        /// Works on single TPaSetDocType entities by code: Get, GetById, Create, Update, Delete and
        /// CopyStatus. It also provides the fiscal printer template queries and the LPFR server
        /// lookup used by the Serbian branches.
        /// </summary>
        private readonly IDocTypeManager _docTypeManager;
        /// <summary>
        /// Reads and writes DE rows. GetDocumentTypeById reads the cash register tip flag from the
        /// first row, and Update writes it for Croatia.
        /// </summary>
        private readonly IDocTypeDeManager _docTypeDeManager;
        /// <summary>
        /// Reads the HE row in GetDocumentTypeById. Create and Update write the HE row through it,
        /// and Create also writes the DE and Vet rows through it.
        /// </summary>
        private readonly ITPaSetDocTypeHeManager _tPaSetDocTypeHeManager;
        /// <summary>
        /// Working-place rows per type. GetCashRegisterDeviceById reads the default report, Create
        /// and Update write it, and Update also writes the default fiscal device.
        /// </summary>
        private readonly IDocTypeWorkingPlaceManager _docTypeWorkingPlaceManager;
        /// <summary>
        /// Resolves a fiscal device from the id parsed out of a working place's default printer.
        /// </summary>
        private readonly IFiscalDeviceManager _fiscalDeviceManager;
        /// <summary>
        /// Answers whether a work place has an initial cash entry for today. A non-null result is
        /// what marks a Macedonian type as initialized.
        /// </summary>
        private readonly IFiscalWorkPlaceCashManager _fiscalWorkPlaceCashManager;
        /// <summary>
        /// Move fiscalisation records, read together with the order records on the next line only
        /// by DocTypeHasFiscalDocs.
        /// </summary>
        private readonly ITHeMoveFiscalisationManager _tHeMoveFiscalisationManager;
        private readonly ITHeOrderFiscalisationManager _tHeOrderFiscalisationManager;
        /// <summary>
        /// Shared unit of work. Create saves twice, once after the type row and once after the
        /// default report, while Update saves once at the end.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// ProjectTo is used on queries. Map is used on objects already loaded and when copying a
        /// request onto an entity.
        /// </summary>
        private readonly IMapper _mapper;
        /// <summary>
        /// Reads the travel order expense types attached to a document type for
        /// GetDocumentTypeById.
        /// </summary>
        private readonly ITravelOrderExpenseTypeManager _expenseTypeManager;
        /// <summary>
        /// Writes expense types in Update when the request carries a list.
        /// </summary>
        private readonly ITHRSetDocTypeTrvlExpManager _expenseTypeCRUDManager;
        private readonly IClassificationManager _classificationManager;
        /// <summary>
        /// Reads and writes the Serbian per-type fiscal settings row in Update.
        /// </summary>
        private readonly IVpaSysParamManager _sysParamManager;
        /// <summary>
        /// System parameters. GetCashRegisterDocumentTypes takes the localization of the first row.
        /// </summary>
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        /// <summary>
        /// Used with _sessionCache in CheckFiscConnection, which builds the WF API call data from
        /// the user's claims and the cached session.
        /// </summary>
        private readonly WFClient.Interfaces.IWFApiPrintingClient _printingClient;
        private readonly ISessionCache _sessionCache;
        private readonly IAuthorizationManager _authorizationManager;
        /// <summary>
        /// Bulgarian serial-number protocol lookup. A non-null result turns on DisplayProtocol for
        /// a type.
        /// </summary>
        private readonly ISerialDocNoBgnewManager _serialDocNoBgnewManager;
        /// <summary>
        /// Receives the structured LogModelOut entries written when Remove or CopyStatus fail.
        /// </summary>
        private readonly ILogger<AuthenticationController> _logger;
        /// <summary>
        /// Checks write rights for the travel order authorization list.
        /// </summary>
        private readonly IUserAuthV2Service _userAuthV2Service;

        /// <summary>
        /// Every dependency arrives through dependency injection. Only the options wrapper is
        /// unwrapped here, and the other arguments are stored as given.
        /// </summary>
        public DocumentTypeController(IOptions<AppSettings> appSettings, IDocumentTypeManager documentTypeManager,
            IDocTypeManager docTypeManager,
            IDocTypeDeManager docTypeDeManager,
            IDocTypeWorkingPlaceManager docTypeWorkingPlaceManager,
            IFiscalDeviceManager fiscalDeviceManager,
            IFiscalWorkPlaceCashManager fiscalWorkPlaceCashManager,
            IUnitOfWork unitOfWork,
            IMapper mapper,
            ITravelOrderExpenseTypeManager expenseTypeManager,
            ITHRSetDocTypeTrvlExpManager expenseTypeCRUDManager,
            IClassificationManager classificationManager,
            IVpaSysParamManager sysParamManager,
            WFClient.Interfaces.IWFApiPrintingClient printingClient,
            ISessionCache sessionCache,
            ITPaSetDocTypeHeManager tPaSetDocTypeHeManager,
            ITHeMoveFiscalisationManager tHeMoveFiscalisationManager,
            ITHeOrderFiscalisationManager tHeOrderFiscalisationManager,
            IAuthorizationManager authorizationManager,
            ITPaSysParamSysManager tPaSysParamSysManager,
            ISerialDocNoBgnewManager serialDocNoBgnewManager,
            IUserAuthV2Service userAuthV2Service,
            ILogger<AuthenticationController> logger)
        {
            // Value is read once, so this field holds the settings object as it was when the
            // controller was built.
            _appSettings = appSettings.Value;
            _documentTypeManager = documentTypeManager;
            _docTypeManager = docTypeManager;
            _docTypeDeManager = docTypeDeManager;
            _tPaSetDocTypeHeManager = tPaSetDocTypeHeManager;
            _docTypeWorkingPlaceManager = docTypeWorkingPlaceManager;
            _fiscalDeviceManager = fiscalDeviceManager;
            _fiscalWorkPlaceCashManager = fiscalWorkPlaceCashManager;
            _tHeMoveFiscalisationManager = tHeMoveFiscalisationManager;
            _tHeOrderFiscalisationManager = tHeOrderFiscalisationManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _expenseTypeManager = expenseTypeManager;
            _expenseTypeCRUDManager = expenseTypeCRUDManager;
            _classificationManager = classificationManager;
            _sysParamManager = sysParamManager;
            _printingClient = printingClient;
            _sessionCache = sessionCache;
            _authorizationManager = authorizationManager;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _serialDocNoBgnewManager = serialDocNoBgnewManager;
            _userAuthV2Service = userAuthV2Service;
            _logger = logger;
        }

        /// <summary>
        /// A GET on the controller's base route with no extra segment returns every document type
        /// the manager lists, projected into DocumentType.
        /// </summary>
        [HttpGet]
        public ActionResult<IEnumerable<DocumentType>> Get()
        {
            // ToList runs the projection before the action returns, so the response carries a
            // finished list and not a deferred query. Most list actions below follow the same
            // pattern.
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetDocumentTypes()).ToList();
        }

        /// <summary>
        /// The search segment is optional. When the path ends after GetAll, search arrives as null
        /// and is passed to the manager unchanged.
        /// </summary>
        [HttpGet, Route("GetAll/{search?}")]
        public ActionResult<IEnumerable<DocumentType>> GetAll(string search)
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetAll(search)).ToList();
        }

        /// <summary>
        /// Takes the filter and paging settings from the JSON body of a POST, not from the query
        /// string.
        /// </summary>
        [HttpPost, Route("GetList")]
        public PagedResult<DocumentType> GetList(DocumentTypeListRequest data)
        {
            // result is kept unpaged so it can serve both the total count and the page, and
            // Paginate applies the request's paging settings to it. Items holds a deferred
            // projection that is enumerated when the response is written.
            var result = _documentTypeManager.GetList(data);
            // TotalItems counts the whole filtered set before paging, so it can be larger than
            // Items.
            return new PagedResult<DocumentType>
            {
                TotalItems = result.Count(),
                Items = _mapper.ProjectTo<DocumentType>(result.Paginate(data)),
            };
        }

        /// <summary>
        /// getClosed comes from the route as true or false and is handed to the manager. Each
        /// listed type is then enriched according to the caller's country.
        /// </summary>
        [HttpGet, Route("GetWholesaleDocTypes/{getClosed}")]
        public ActionResult<IEnumerable<DocumentType>> GetWholesaleDocTypes(bool getClosed)
        {
            // Loaded into memory because the loop below looks up the source entity for each mapped
            // item.
            var docTypes = _documentTypeManager.GetWholesaleDocTypes(getClosed).ToList();
            // ToList never returns null, so this branch does not run; an empty list is returned as
            // an empty array.
            if (docTypes == null)
            {
                return NotFound();
            }

            // Map works on the loaded list. Each mapped item keeps its AnQid, so it can be matched
            // back to its source entity in docTypes.
            var result = _mapper.Map<List<DocumentType>>(docTypes);
            // The claims read in the loop come from the same User on every pass, so all items take
            // the same country branches. Only the per-type lookups differ.
            foreach (var docType in result)
            {
                // Outside Macedonia a type always counts as initialized. In Macedonia it counts
                // only when its work place has an initial cash entry for today; with no work place
                // the lookup gets null. Single() expects exactly one source row per AnQid.
                docType.IsInitialized = UserClaimsHelper.Localization(User) != Localization.Code.MK ||
                                        _fiscalWorkPlaceCashManager.GetWorkPlaceInitialToday(docTypes.Single(x => x.AnQid == docType.AnQid).AcWorkPlaceNavigation?.AcWorkPlace) != null;

                // The LPFR server URLs are filled only for Serbia with server fiscalization. When
                // no server is found, both URLs stay null.
                if (UserClaimsHelper.Localization(User) == Localization.Code.RS && 
                    UserClaimsHelper.IsInServerFiscalization(User))
                {
                    // One server lookup per listed type, keyed by the type code.
                    var server = _docTypeManager.GetLPFRServer(docType.DocType);
                    docType.PinUrlLPFR = server?.PinUrl;
                    docType.AttentionUrlPFR = server?.CheckConnection;
                }

                // For Bulgaria, the protocol is shown only when a serial-number protocol exists for
                // the type.
                if (UserClaimsHelper.Localization(User) == Localization.Code.BG)
                {
                    // One protocol lookup per listed type. A missing protocol leaves
                    // DisplayProtocol at its mapped value.
                    var protocol = _serialDocNoBgnewManager.GetByDocType(docType.DocType);
                    if (protocol != null)
                    {
                        docType.DisplayProtocol = true;
                    }
                }
            }

            // The list converts implicitly to ActionResult, giving a 200 response with the
            // enriched items.
            return result;
        }

        /// <summary>
        /// canFiscalize is taken from the route and passed to the manager as is.
        /// </summary>
        [HttpGet, Route("GetWholesaleFiscalizeDocTypes/{canFiscalize}")]
        public ActionResult<IEnumerable<DocumentType>> GetWholesaleFiscalizeDocTypes(bool canFiscalize)
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetWholesaleFiscalizeDocTypes(canFiscalize))
                .ToList();
        }

        /// <summary>
        /// Optional search segment. When it is absent, the manager receives null.
        /// </summary>
        [HttpGet, Route("GetBillsDocTypes/{search?}")]
        public ActionResult<IEnumerable<DocumentType>> GetBillsDocTypes(string search)
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetBillsDocumentTypes(search)).ToList();
        }

        [HttpGet, Route("GetWholesalePriceChangeTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetWholesalePriceChangeTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetWholesalePriceChangeDocTypes()).ToList();
        }

        /// <summary>
        /// The route has no placeholder, so search comes from the query string and is null when
        /// omitted.
        /// </summary>
        [HttpGet, Route("GetPriceChangeTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetPriceChangeTypes(string search)
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetPriceChangeDocumentTypes(search)).ToList();
        }

        /// <summary>
        /// No filter or enrichment: the manager's inventory set is projected and returned.
        /// </summary>
        [HttpGet, Route("GetInventoryTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetInventoryTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetInventoryDocumentTypes()).ToList();
        }

        [HttpGet, Route("GetTradeRecordsDocumentTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetTradeRecordsDocumentTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetTradeRecordsDocumentTypes()).ToList();
        }

        /// <summary>
        /// Buyer order types get only the Serbian LPFR enrichment. There is no Macedonian
        /// initialization check and no Bulgarian protocol step here.
        /// </summary>
        [HttpGet, Route("GetOrderBuyersDocTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetOrderBuyersDocTypes()
        {
            // Projected and materialized first, so the loop can set URL properties on the response
            // objects themselves.
            var result = _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetBuyerOrdersDocTypes()).ToList();
            foreach (var i in result)
            {
                if (UserClaimsHelper.Localization(User) == Localization.Code.RS && 
                    UserClaimsHelper.IsInServerFiscalization(User))
                {
                    // In this branch both URLs are overwritten for every item, and they become
                    // null when the type has no server.
                    var server = _docTypeManager.GetLPFRServer(i.DocType);
                    i.PinUrlLPFR = server?.PinUrl;
                    i.AttentionUrlPFR = server?.CheckConnection;
                }
            }

            return result;
        }

        /// <summary>
        /// Supplier order types are returned without any country-specific enrichment, unlike the
        /// buyer order list above.
        /// </summary>
        [HttpGet, Route("GetOrderSuppliersDocTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetOrderSuppliersDocTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetSupplierOrdersDocTypes()).ToList();
        }

        /// <summary>
        /// Stock document types, returned with no filtering or enrichment in this action.
        /// </summary>
        [HttpGet, Route("GetStockDocTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetStockDocTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetStockDocumentTypes()).ToList();
        }

        [HttpGet, Route("GetWarehouseTransferDocTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetWarehouseTransferDocTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetWarehouseTransferDocumentTypes())
                .ToList();
        }

        [HttpGet, Route("GetWorkOrdersDocTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetWorkOrdersDocTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetWorkOrdersDocumentTypes()).ToList();
        }

        [HttpGet, Route("GetDocTypesForOrderNewDocument")]
        public ActionResult<IEnumerable<DocumentType>> GetDocTypesForOrderNewDocument()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetDocTypesForOrderNewDocument()).ToList();
        }

        /// <summary>
        /// Cash receipt and expenditure types come as one list from a single manager call.
        /// </summary>
        [HttpGet, Route("GetDocTypesForCashReceiptOrExpenditure")]
        public ActionResult<IEnumerable<DocumentType>> GetDocTypesForCashReceiptOrExpenditure()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetCashReceiptOrExpenditureDocTypes())
                .ToList();
        }

        [HttpGet, Route("GetCreateCommissionApplicationDocumentTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetCrateCommissionApplicationDocumentTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetCreateCommissionApplicationDocumentTypes())
                .ToList();
        }

        /// <summary>
        /// Pay order types. Any filtering is left to the manager.
        /// </summary>
        [HttpGet, Route("GetPayOrderDocumentTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetPayOrderDocumentTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetPayOrderDocumentTypes()).ToList();
        }

        [HttpGet, Route("GetCommissionApplicationFromDocumentTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetCommissionApplicationFromDocumentTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager
                .GetCommissionApplicationFromDocumentTypes()).ToList();
        }

        /// <summary>
        /// Receiving advance payment types get both enrichments: LPFR URLs for Serbia with server
        /// fiscalization, and the protocol flag for Bulgaria.
        /// </summary>
        [HttpGet, Route("GetReceivingAdvancePaymentDocumentTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetReceivingAdvancePaymentDocumentTypes()
        {
            var result = _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetReceivingAdvancePaymentDocumentTypes()).ToList();
            foreach (var i in result)
            {
                if (UserClaimsHelper.Localization(User) == Localization.Code.RS && 
                    UserClaimsHelper.IsInServerFiscalization(User))
                {
                    var server = _docTypeManager.GetLPFRServer(i.DocType);
                    i.PinUrlLPFR = server?.PinUrl;
                    i.AttentionUrlPFR = server?.CheckConnection;
                }

                if (UserClaimsHelper.Localization(User) == Localization.Code.BG)
                {
                    var protocol = _serialDocNoBgnewManager.GetByDocType(i.DocType);
                    if (protocol != null)
                    {
                        i.DisplayProtocol = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Issuing advance payment types get only the Bulgarian protocol flag. No LPFR URLs are
        /// filled here.
        /// </summary>
        [HttpGet, Route("GetIssuingAdvancePaymentDocumentTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetIssuingAdvancePaymentDocumentTypes()
        {
            var result = _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetIssuingAdvancePaymentDocumentTypes()).ToList();
            foreach (var i in result)
            {

                if (UserClaimsHelper.Localization(User) == Localization.Code.BG)
                {
                    var protocol = _serialDocNoBgnewManager.GetByDocType(i.DocType);
                    if (protocol != null)
                    {
                        i.DisplayProtocol = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// docType comes from the query string. The result combines the projected type with values
        /// from the security, DE and HE rows, a POS type name, the fiscalize option and the expense
        /// types.
        /// </summary>
        [HttpGet, Route("GetDocumentTypeById")]
        public ActionResult<DocumentType> GetDocumentTypeById(string docType)
        {
            // An empty code returns an empty 200 response, not 404.
            if (string.IsNullOrEmpty(docType))
            {
                return null;
            }

            // The match on DocType runs against the projected DocType property, so the mapping
            // from the entity's code is what makes this lookup find the row.
            DocumentType result = _mapper.ProjectTo<DocumentType>(_docTypeManager.Get())
                .FirstOrDefault(e => e.DocType == docType);

            // An unknown code ends here with the same empty response as an empty code, before any
            // related rows are read.
            if (result == null)
            {
                return null;
            }

            // True only when the first security row has "T". It is false when there is no row.
            result.NewDocForEachPackage = _documentTypeManager.GetSecByDocType(docType)
                .Select(x => x.AcNewDocForEachPackage =="T").FirstOrDefault();

            // GetById can return null, and the ?. then makes docTypeDe null. Only AcCashRegIsTip
            // of the first row is kept.
            var docTypeDe = _docTypeDeManager.GetById(docType)?.Select(x => new { x.AcCashRegIsTip })
                .FirstOrDefault();

            // A single HE row, or null. Every HE-based field below copes with null.
            var docTypeHe = _tPaSetDocTypeHeManager.GetById(docType);

            if (result != null)
            {
                // Flags are compared after trimming, because the stored values can carry padding.
                // Any value other than "T", or a missing row, gives false.
                result.IsCashRegIsTip = docTypeDe?.AcCashRegIsTip?.Trim() == "T";
                // Same trim-and-compare rule as the tip flag. For example, " T " gives true, while
                // "t" or "F" give false.
                result.UseFiscalRounding = docTypeHe?.AcUseFiscalRounding?.Trim() == "T";

                result.IsOrderCalendar = docTypeHe?.AcOrderCalendar?.Trim() == "T";
                // This value is only trimmed, never defaulted. A missing HE row or a null column
                // leaves DocTypeForPOS null, and the POS name step below is then skipped.
                result.DocTypeForPOS = docTypeHe?.AcDocTypeForPOS?.Trim();
                // Missing HE row: the text fields become empty strings, the amount becomes 0 and
                // the POS flag becomes false. DocTypeForPOS alone stays null.
                result.DocTypeTipFiscalization = docTypeHe?.AcCRDTTip?.Trim() ?? string.Empty;
                result.POSFinancialOnly = docTypeHe?.AbPOSFinancialOnly ?? false;
                result.EInvoiceExportType2 = docTypeHe?.AcEInvoiceExportType2 ?? string.Empty;
                result.EInvoiceExportType = docTypeHe?.AcEInvoiceExportType ?? string.Empty;
                result.MaximumCashAmount = docTypeHe?.AnMaximumCashAmount ?? 0;
            }

            // Runs only when a POS type code is set. A stored value of only spaces trims to "" and
            // also skips it.
            if (!string.IsNullOrEmpty(result.DocTypeForPOS))
            {
                // Shown as "name, code", for example "Retail, 3000". The name part is empty when
                // the referenced type is not found.
                result.DocTypeNameForPOS = string.Format("{0}, {1}",
                    _docTypeManager.GetDocType(result.DocTypeForPOS)?.Select(x => x.AcName).FirstOrDefault(),
                    result.DocTypeForPOS);
            }

            // The manager decides from the type code and the caller's localization, so the same
            // type can show fiscalize options for one country and hide them for another.
            result.ShowFiscalizeOptions =  _docTypeManager.CanFiscalize(docType, UserClaimsHelper.Localization(User));

            // Travel order expense types for this type are attached only when the mapping returns
            // a list.
            var expenses = _mapper.Map<List<TravelOrderExpenseTypeResponse>>(_expenseTypeManager.GetAll(docType));
            if (expenses != null)
            {
                result.Expenses = expenses;
            }

            // Returned as 200 with every field set above.
            return result;
        }

        /// <summary>
        /// Returns either the POS or the non-POS set of cash register types, chosen from the user's
        /// claims and the system localization.
        /// </summary>
        [HttpGet, Route("GetCashRegisterDocumentTypes")]
        public ActionResult<IEnumerable<CashRegisterDevice>> GetCashRegisterDocumentTypes()
        {
            // The system-wide localization is read separately from the user claim, so Montenegro
            // VPFR is detected from either source.
            var localization = _tPaSysParamSysManager.Get().Select(p => p.AcLocalization).FirstOrDefault();
            // Cash register types are treated as POS only when none of the listed conditions
            // holds. Any fiscal-printer localization, demo user, Serbia, Montenegro VPFR (from
            // either the user claim or the system parameter) or Bulgaria switches to non-POS types.
            var isPOS = !(Localization.IsInFiscalPrinterLocalization(UserClaimsHelper.Localization(User),
                              UserClaimsHelper.IsInServerFiscalization(User)) ||                            
                              UserClaimsHelper.IsDemo(User) ||
                              UserClaimsHelper.Localization(User) == Localization.Code.RS ||
                              UserClaimsHelper.Localization(User) == Localization.Code.ME ||
                              Localization.Parse(localization) == Localization.Code.ME ||
                              UserClaimsHelper.Localization(User) == Localization.Code.BG
                          );
            // For example, a Bulgarian user makes the last condition true, so isPOS is false, and
            // a demo user gets false in any country. Only a user outside every listed case gets
            // true.
            return _mapper.ProjectTo<CashRegisterDevice>(_documentTypeManager.GetCashRegisterDocumentTypes(isPOS)).ToList();
        }

        /// <summary>
        /// docType is read from the query string. The answer is the device view of that type, with
        /// fiscalization, initialization, report, LPFR and protocol fields filled for the caller's
        /// country.
        /// </summary>
        [HttpGet, Route("GetCashRegisterDeviceById")]
        public ActionResult<CashRegisterDevice> GetCashRegisterDeviceById(string docType)
        {
            if (string.IsNullOrEmpty(docType))
            {
                return null;
            }

            // Projects every type and keeps the first whose AcDocType matches. The match runs on
            // the projected property.
            var result = _mapper.ProjectTo<CashRegisterDevice>(_documentTypeManager.Get()).FirstOrDefault(x => x.AcDocType == docType);
            if (result == null)
            {
                // An unknown code gives an empty result, and no further lookups run.
                return null;
            }
            // CanFiscalize is forced true in fiscal-printer localizations. Otherwise it keeps the
            // value mapped from the type.
            result.CanFiscalize = Localization.IsInFiscalPrinterLocalization(UserClaimsHelper.Localization(User), UserClaimsHelper.IsInServerFiscalization(User))
                                  || result.CanFiscalize;
            
            // Serbia with server fiscalization also forces CanFiscalize, whatever the mapped
            // value.
            if (UserClaimsHelper.Localization(User) == Localization.Code.RS &&
                UserClaimsHelper.IsInServerFiscalization(User))
            {
                result.CanFiscalize = true;
            }

            // Same rule as the wholesale list: the type is always initialized outside Macedonia,
            // and in Macedonia only if its work place was initialized today.
            result.IsInitialized = UserClaimsHelper.Localization(User) != Localization.Code.MK
                ? true
                : _fiscalWorkPlaceCashManager.GetWorkPlaceInitialToday(result.WorkPlaceId) != null;

            // Takes the default report of the first working-place row. It stays null when the type
            // has no working place.
            result.DefaultReport = _docTypeWorkingPlaceManager.GetByDocTypeQid(result.AnQid).Select(x => x.AcDefaultReport).FirstOrDefault();

            // Fills the LPFR URLs for the requested code under the same Serbian condition that
            // forced CanFiscalize above.
            if (UserClaimsHelper.Localization(User) == Localization.Code.RS &&
                UserClaimsHelper.IsInServerFiscalization(User))
            {
                var server = _docTypeManager.GetLPFRServer(docType);
                result.PinUrlLPFR = server?.PinUrl;
                result.AttentionUrlPFR = server?.CheckConnection;
            }

            // Bulgaria only. The protocol is looked up by the projected AcDocType, which equals
            // the requested code after the match above.
            if (UserClaimsHelper.Localization(User) == Localization.Code.BG)
            {
                var protocol = _serialDocNoBgnewManager.GetByDocType(result.AcDocType);
                if (protocol != null)
                {
                    result.DisplayProtocol = true;
                }
            }

            // Returned as 200 with all enrichment applied.
            return (result);
        }

        /// <summary>
        /// The three route flags are passed to the manager in the same order. Only the Bulgarian
        /// protocol step follows.
        /// </summary>
        [HttpGet, Route("GetReceivedBillsDocTypes/{zbirno}/{interno}/{dokument}")]
        public ActionResult<IEnumerable<DocumentType>> GetReceivedBillsDocTypes(bool zbirno, bool interno, bool dokument)
        {
            var result = _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetReceivedBillsDocTypes(zbirno, interno, dokument)).ToList();
            foreach (var i in result)
            {
                if (UserClaimsHelper.Localization(User) == Localization.Code.BG)
                {
                    var protocol = _serialDocNoBgnewManager.GetByDocType(i.DocType);
                    if (protocol != null)
                    {
                        i.DisplayProtocol = true;
                    }
                }
            }

            return result;
        }

        [HttpGet, Route("GetWorkflowDocTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetWorkflowDocTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetWorkflowDocTypes()).ToList();
        }

        /// <summary>
        /// Reuses GetList with a request that holds only the type and the keywords. No paging is
        /// applied, so every match is returned.
        /// </summary>
        [HttpGet, Route("GetByTypeOfDocument/{docType}/{keywords?}")]
        public ActionResult<IEnumerable<DocumentType>> GetMoveDocTypeByTypeOfDocument(DocTypeEnum docType, string keywords)
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetList(
                new DocumentTypeListRequest { TypeOfDocument = docType, Keywords = keywords })).ToList();
        }

        /// <summary>
        /// Returns the manager's answer as a plain boolean in a 200 response.
        /// </summary>
        [HttpGet, Route("HasFiscalizedInvoices/{docType}")]
        public ActionResult<bool> HasFiscalizedInvoices(string docType)
        {
            return _docTypeManager.HasFiscalizedInvoices(docType);
        }

        /// <summary>
        /// Answers which payment methods the fiscal printer set up for this type and computer
        /// accepts.
        /// </summary>
        [HttpGet, Route("GetDocTypeFiscalPrinterValidPaymentMethods/{docType}/{machineName?}")]
        public ActionResult<List<PaPaymentMethod>> GetDocTypeFiscalPrinterValidPaymentMethods(string docType,
            string machineName = "")
        {
            // The next three actions resolve the fiscal printer the same way: type, then the
            // working place for the given computer name, then the device id parsed from the
            // default printer, then the device. They return empty at the first missing link.
            var doctype = _docTypeManager.GetById(docType);
            // An unknown type gives an empty result. Otherwise the working places are read from
            // this entity's navigation collection.
            if (doctype == null)
                return null;

            // The computer name must match exactly. With the default "" only a working place with
            // an empty computer name matches.
            var workingPlace = doctype.TPaSetDocTypeWorkingPlaceNavigation.FirstOrDefault(
                x => x.AcComputer == machineName);
            if (workingPlace == null)
                return null;

            // A working place whose default printer holds no device id that can be parsed stops
            // the chain here.
            var raQid = FiscalPrinterHelper.GetFiscalDeviceIdFromDefaultPrinter(workingPlace.AcDefaultPrinter);
            if (!raQid.HasValue)
                return null;

            // The id can parse yet match no device, which also ends with an empty result.
            var printer = _fiscalDeviceManager.GetById(raQid.Value);
            if (printer == null)
                return null;

            // Valid payment methods come from the printer's template, not from the document type.
            return _mapper.ProjectTo<PaPaymentMethod>(
                    _docTypeManager.GetDocTypeFiscalPrinterValidPaymentMethods(printer.AnTemplateQid)).
                ToList();
        }

        /// <summary>
        /// Same resolution chain as the payment methods action, but machineName is a required route
        /// segment here, so a computer name is always supplied.
        /// </summary>
        [HttpGet, Route("GetDocTypeFiscalPrinterValidTax/{docType}/{machineName}")]
        public ActionResult<List<PaTax>> GetDocTypeFiscalPrinterValidTax(string docType,
            string machineName)
        {
            var doctype = _docTypeManager.GetById(docType);
            if (doctype == null)
                return null;

            var workingPlace = doctype.TPaSetDocTypeWorkingPlaceNavigation.FirstOrDefault(
                x => x.AcComputer == machineName);
            if (workingPlace == null)
                return null;

            var raQid = FiscalPrinterHelper.GetFiscalDeviceIdFromDefaultPrinter(workingPlace.AcDefaultPrinter);
            if (!raQid.HasValue)
                return null;

            var printer = _fiscalDeviceManager.GetById(raQid.Value);
            if (printer == null)
                return null;

            // Valid taxes come from the printer's template.
            return _mapper.ProjectTo<PaTax>(
                    _docTypeManager.GetDocTypeFiscalPrinterValidTax(printer.AnTemplateQid)).
                ToList();
        }

        /// <summary>
        /// Same chain again, ending in the measurement units of the printer's template.
        /// </summary>
        [HttpGet, Route("GetDocTypeFiscalPrinterValidMeasurementUnits/{docType}/{machineName}")]
        public ActionResult<List<PaMeasurementUnit>> GetDocTypeFiscalPrinterValidMeasurementUnits(string docType,
            string machineName)
        {
            var doctype = _docTypeManager.GetById(docType);
            if (doctype == null)
                return null;

            var workingPlace = doctype.TPaSetDocTypeWorkingPlaceNavigation.FirstOrDefault(
                x => x.AcComputer == machineName);
            if (workingPlace == null)
                return null;

            var raQid = FiscalPrinterHelper.GetFiscalDeviceIdFromDefaultPrinter(workingPlace.AcDefaultPrinter);
            if (!raQid.HasValue)
                return null;

            var printer = _fiscalDeviceManager.GetById(raQid.Value);
            if (printer == null)
                return null;

            return _mapper.ProjectTo<PaMeasurementUnit>(
                    _docTypeManager.GetDocTypeFiscalPrinterValidMeasurementUnits(printer.AnTemplateQid)).
                ToList();
        }

        /// <summary>
        /// Gets the default printer string directly from the manager by type and computer name,
        /// instead of walking the working places here.
        /// </summary>
        [HttpGet, Route("GetDocTypeDefaultFiscalDevice/{docType}/{machineName}")]
        public ActionResult<PaFiscDevice> GetDocTypeDefaultFiscalDevice(string docType,
            string machineName)
        {
            var defaultPrinter = _docTypeManager.GetDocTypeDefaultFiscalDevice(docType, machineName);
            if (defaultPrinter == null)
                return null;

            // A missing default printer gives an empty result, but a printer string with no device
            // id gives 400.
            var raQid = FiscalPrinterHelper.GetFiscalDeviceIdFromDefaultPrinter(defaultPrinter);
            if (!raQid.HasValue)
                return BadRequest();

            // If no device has that id, the mapped result is whatever the mapper returns for null.
            var result = _fiscalDeviceManager.GetById(raQid.Value);

            // Map is used, not ProjectTo, because the device is already loaded.
            return _mapper.Map<PaFiscDevice>(result);
        }

        /// <summary>
        /// The request body maps onto a new entity. After the row and its default report are saved,
        /// the authorizations and the HE, DE and Vet rows follow in that order.
        /// </summary>
        [HttpPost, Route("Create")]
        public ActionResult Create(DocumentTypeCreate docType)
        {
            try
            {
                // Starts from an empty entity, so every column comes from the defaults or the
                // request.
                var newDocType = new TPaSetDocType();
                // Defaults are applied before mapping, so any value the request maps overwrites a
                // default. Swapping these two steps would make the defaults overwrite the request.
                newDocType = SetCreateDefaults(newDocType);
                // Map with a destination object writes into newDocType and returns it.
                newDocType = _mapper.Map(docType, newDocType);
                // The serial-number flags are set after mapping, so they always win over anything
                // the mapping wrote. A null list gives "F" for all five. For example, ["S","E"]
                // sets Sns and Sne to "T" and the other three to "F".
                newDocType.AcEnterSns = docType.SelectedSerialNumbers?.Any(q => q == "S") ?? false ? "T" : "F";
                newDocType.AcEnterSnk = docType.SelectedSerialNumbers?.Any(q => q == "K") ?? false ? "T" : "F";
                newDocType.AcEnterSnp = docType.SelectedSerialNumbers?.Any(q => q == "P") ?? false ? "T" : "F";
                newDocType.AcEnterSne = docType.SelectedSerialNumbers?.Any(q => q == "E") ?? false ? "T" : "F";
                newDocType.AcEnterSno = docType.SelectedSerialNumbers?.Any(q => q == "O") ?? false ? "T" : "F";

                // The caller's id from the claims is passed along with the entity.
                _docTypeManager.Create(newDocType, UserClaimsHelper.Id(User));
                // The document type row is saved before its authorizations and its HE, DE and Vet
                // rows are written. Those later calls refer to the type by its code.
                _unitOfWork.Save();
                // Runs after the first Save and reads newDocType.AnQid from the saved entity. The
                // default report from the request is then stored for that type.
                _docTypeWorkingPlaceManager.UpdateDefaultReportByDocTypeQid(newDocType.AnQid, docType.DefaultReport);
                // Commits the default report change before the authorization and HE, DE and Vet
                // calls.
                _unitOfWork.Save();

                // Authorizations are set up by the entity's code, AcDocType, as it stands after
                // mapping.
                _docTypeManager.SetDocTypeAuthorizations(newDocType.AcDocType);
                // Takes the ten HE values straight from the request, the same list that Update
                // passes.
                _tPaSetDocTypeHeManager.UpdateInsertSetDocTypeHE(
                    docType.DocType,
                    UserClaimsHelper.Id(User),
                    docType.EInvoiceExportType,
                    docType.EInvoiceExportType2,
                    docType.DocTypeTipFiscalization,
                    docType.DocTypeForPOS,
                    docType.IsOrderCalendar,
                    docType.UseFiscalRounding,
                    docType.MaximumCashAmount,
                    docType.NewDocForEachPackage);
                // The DE row for a new type is always created with 0 as its value.
                _tPaSetDocTypeHeManager.UpdateInsertSetDocTypeDE(
                    docType.DocType,
                    UserClaimsHelper.Id(User), 0);
                // The Vet row needs only the type code and the user id.
                _tPaSetDocTypeHeManager.UpdateInsertSetDocTypeVet(docType.DocType, UserClaimsHelper.Id(User));
                // 200 with no body once every step above has returned.
                return Ok();
            }
            catch (Exception ex)
            {
                // Any failure during create is returned as 400 with the exception message as the body.
                // Steps that ran before the failure are not rolled back here.
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Fills every column of a new document type with its default. Most flags use "T"/"F"
        /// strings. Some numeric limits use -1 (defaultValue) while others use 0, so keep each one
        /// as written.
        /// </summary>
        private TPaSetDocType SetCreateDefaults(TPaSetDocType docType)
        {
            // -1 is shared by the minimum rate values, the nominal rate, the maximum amount and
            // the minimum margin.
            var defaultValue = -1;
            // Most flags below take "T" or "F". Where a column gets another letter or digit
            // string, that literal is the default and must be kept as written.
            docType.AcIsDoc = "T";
            docType.AcIsInternalMovmnt = "F";
            // A digit string and not a flag. The column is text, so the default is "2" and not the
            // number 2.
            docType.AcFillPrice = "2";
            docType.AcFillPurPrice = "F";
            docType.AcFillRecvCalc = "F";
            docType.AcProdPlanBuyOrdChg = "T";
            docType.AcTypeOfDoc = "M";
            docType.AcIsSupplRma = "F";
            docType.AcIsBuyerRma = "F";
            docType.AcSpecRecord56A = "F";
            docType.AcFillSalePrice = "F";
            docType.AcFillProdPrice = "F";
            docType.AcIsIssueAllowdOpenBills = "P";
            docType.AcPhaseA = "T";
            docType.AcPhaseC = "T";
            docType.AcPhaseD = "T";
            docType.AcPhaseF = "T";
            docType.AcPhaseG = "T";
            docType.AcPhaseH = "T";
            docType.AcPhaseK = "T";
            docType.AcPhaseR = "T";
            docType.AcIsValueBasedPost = "F";
            docType.AcEvidence = "F";
            docType.AcSlryCapBnkPayPurpose = "";
            docType.AcSlryCapLoanPayPurpose1 = "";
            docType.AcSlryCapContrPayComp = "";
            docType.AcSlryCapInTaxPay = "";
            docType.AcDocTypeAssmbly = "";
            docType.AcPayOrdPriorty = "9";
            docType.AcPayOrdFillDate = "F";
            docType.AcPayOrdBankAcctDebitor3Ref = "N";
            docType.AcPayOrdPurpose2Ref = "N";
            docType.AcBankAcctCreditor3Ref = "N";
            docType.AcPostTransDeptCostDrv = "F";
            docType.AcPostTransSalePrice = "F";
            docType.AcIsObligDoc1 = "F";
            docType.AcIsObligDoc2 = "F";
            docType.AcIsObligDept = "F";
            docType.AcIsObligReceiver = "F";
            docType.AcIsObligIssuer = "F";
            docType.AnProdCalcQtyType = 0;
            docType.AnFillConsWo2move = 0;
            docType.AnProdWofinishAuto = 0;
            docType.AcMoveFa = "F";
            docType.AcSideOfBooking = "D";
            docType.AcMinStockWarning = "F";
            docType.AcShowOnlyActiveId = "F";
            docType.AcIsClerkChangble = "F";
            docType.AcAutoInvoSerialNo = "F";
            docType.AcProdOperPostType = "R";
            docType.AcIsAutoConfrm = "F";
            docType.AcSetFocusOnNew = "1";
            docType.AcIsCooperation = "F";
            docType.AcIsObligCostDrv = "F";
            docType.AcProdBuyOrd2Wotype = "T";
            docType.AnPayOrdStrucType = 1;
            docType.Ac1Doc1Item = "F";
            docType.AnMinRateValue = defaultValue;
            docType.AnMinRateValueSubj = defaultValue;
            // Set to the literal -1, not to defaultValue. Both give -1 now, but changing
            // defaultValue would not change this column.
            docType.AnMinDaysOver = -1;
            docType.AnNominalRate = defaultValue;
            docType.AcCalcTypeRate = "D";
            docType.AcDocStatus = "1";
            // A new type defaults to 15 payment days.
            docType.AnDaysForPayment = 15;
            docType.AcSlryIndividWrk = "N";
            // All five serial-number flags start as "F" here. Create then recomputes each of them
            // from SelectedSerialNumbers after mapping.
            docType.AcEnterSns = "F";
            docType.AcEnterSnk = "F";
            docType.AcEnterSnp = "F";
            docType.AcEnterSne = "F";
            docType.AcEnterSno = "F";
            docType.AnProdPlanSchdCheck = 0;
            docType.AcAllowDocNameChange = "T";
            docType.AcVatpayReal = "F";
            docType.AcDefNote = "";
            docType.AcNote = "";
            docType.AnLinkDocFillType = 0;
            docType.AcLiability = "";
            docType.AcClaim = "";
            docType.AnSubjBank = 0;
            docType.AcRsmId2 = "0";
            docType.AcGenerateRefNo = "F";
            docType.AcChkIdentDpl = "F";
            docType.AcPhaseM = "F";
            docType.AcIsDefRoute = "F";
            docType.AcChkPosPriceQty = "F";
            docType.AcIsWareHouseDisabled = "F";
            docType.AcIsObligPrsn3 = "F";
            docType.AcIsObligIssuer3 = "F";
            docType.AcIsObligReceiver3 = "F";
            docType.AcCheckLinkDoc = "T";
            docType.AcAccounts = "";
            docType.AcIsWareHouseHeadDisabled = "F";
            docType.AcOwnUsageVat = "F";
            docType.AcMandatDelivDl = "F";
            docType.AcIsObligDeptOut = "F";
            docType.AcSlryIdbcpurpose = "001";
            docType.AcScenarioEqSetAccount = "T";
            docType.AcSerialDocNoBg = "F";
            docType.AcPayTypeHr = "01";
            docType.AcFillPurPriceOnly = "F";
            // Another literal -1 that does not follow defaultValue, like AnMinDaysOver.
            docType.AnFgnDocFillType = -1;
            docType.AnFillKind = 0;
            docType.AcType1002 = "F";
            docType.AcSlryBnkPayAcctDate = "F";
            docType.AcSlryLoanPayAcctDate = "F";
            docType.AcSlryContrPayWrkAcctDate = "F";
            docType.AcSlryContrPayCompAcctDate = "F";
            docType.AcSlryInTaxPayAcctDate = "F";
            docType.AcLlcalcKind = "A";
            docType.AcLlkind = "L";
            docType.AcSlryContrNumWacct = "F";
            docType.AcRebateExtra = "F";
            docType.AcGlautoBalance = "F";
            docType.AcPayOrdFgnExport = "T";
            docType.AcRmashowOrder = "F";
            docType.AcRmashowOutSupplier = "F";
            docType.AcRmashowTransfer = "F";
            docType.AcRmashowWorkSpec = "F";
            docType.AcRmashowOutRma = "T";
            docType.AcRmashowBill = "T";
            docType.AcRmashowCashReg = "T";
            docType.AcRmashowChrono = "F";
            docType.AnSigner1 = 0;
            docType.AnSigner2 = 0;
            docType.AnSigner3 = 0;
            docType.AnBulkRecv = 0;
            docType.AcInstPayLinkDoc = "F";
            docType.AcSlryCapSurTaxPay = "";
            docType.AcAmoMonthly = "F";
            docType.AcAmoOnActivatDay = "F";
            docType.AcMandSetOff = "F";
            docType.AcMandSetOffExport = "";
            docType.AcMandSetOffImport = "";
            docType.AcDefTrType = "S";
            docType.AcFiscalNote1 = "";
            docType.AcFiscalNote2 = "";
            docType.AcNoExciseCalc = "F";
            docType.AcNoAcctFromWareH = "F";
            docType.AcAcctsClaim = "";
            docType.AcMailCc = "";
            docType.AcMailBcc = "";
            // Decimal columns take decimal.Zero and integer ones take 0, matching each property's
            // type.
            docType.AnMinAmountOnSubj = decimal.Zero;
            docType.AnMinAmountOnDoc = decimal.Zero;
            docType.AcEmailAttachment = "F";
            docType.AcPayOrdStatusChg = "F";
            docType.AcCreateCashRbySubject = "F";
            docType.AcPackagedGoods = "F";
            docType.AcPostingStocks = "F";
            docType.AcSerialNumber = "F";
            docType.AcChangeCurrencyAllowed = "F";
            docType.AcCustomerRabatAllowed = "F";
            docType.AcChangeTaxForMpc = "F";
            docType.AcMandSetOffRegNo = "F";
            docType.AcAllPaymet = "";
            // Uses defaultValue, so the maximum amount starts at -1 while the maximum quantity on
            // the next line starts at 0.
            docType.AnMaximumAmount = defaultValue;
            docType.AnMaximumQuantity = decimal.Zero;
            docType.AnHoursForChgSubject = 0;
            docType.AnMinimumAmountVat = decimal.Zero;
            docType.AnMinimumMargin = defaultValue;
            docType.AcDepartmenControl = "F";
            docType.AcUseCostAcct = "F";
            docType.AcColorPayOrders = "F";
            docType.AcIssuerPrint = "T";
            docType.AcIncludeActionDiscount = "F";
            docType.AcNoAcctFromWhOnPost = "F";
            docType.AnCashFlowType = 2;
            docType.AcCashRegTransAcct = "F";
            docType.AcFiscalPrinter = "F";
            docType.AnMandSetOffMinSum = decimal.Zero;
            docType.AcMandSetOffConn = "F";
            docType.AnTransType = 1;
            docType.AnCfcolor1 = 0;
            docType.AnCfcolor2 = 0;
            docType.AnCfcolor3 = 0;
            docType.AnCfcolor4 = 0;
            docType.AnCfcolor5 = 0;
            docType.AcMandSetOffOso = "F";
            docType.AcSkipSubjDoc = "F";
            docType.AcFiscalAll = "F";
            docType.AcPosoffLine = "F";
            docType.AcFiscalMoveType = "F";
            docType.AcPartialReverse = "F";
            docType.AcPayReverse = "F";
            docType.AnPayDeadLine = 0;
            docType.AcPayImmediate = "F";
            docType.AcPayPurpose = "";
            docType.AcServiceConsumPost = "F";
            docType.AnEventTypeId = 0;
            docType.AcFillActiveSubject = "F";
            docType.AcFillSaldaKonto = "F";
            docType.AcFillAcctSubjects = "F";
            docType.AcFillAcctSubjTypes = "F";
            docType.AcAcctsLiab = "";
            docType.AnNoLiabShow = 0;
            docType.AnNoClaimShow = 0;
            docType.AnLiabOrder = 0;
            docType.AnClaimOrder = 0;
            docType.AnUseCostAcctType = 0;
            docType.AnColorWhat = 0;
            docType.AnInclRemAbove = 0;
            docType.AcRmanoSrchForBuyer = "F";
            docType.AcSkipPayMethod = "F";
            docType.AnBulkPostDate = 0;
            docType.AcFxRateFromDoc = "F";
            docType.AcReminderPrepayments = "F";
            docType.AnReminderCost = decimal.Zero;
            docType.AcAddReminderCost = "F";
            docType.AcRemNoHistory = "F";
            docType.AcUseSubjLimit = "F";
            docType.AnRemSubjStatus = 0;
            docType.AcPostOnPrint = "F";
            docType.AcFxRateFromLinkDoc = "F";
            docType.AnOurBankAcctNoLl = 0;
            docType.AcFillDb = "N";
            docType.AcFillCr = "N";
            docType.AcFillDbaddNo = "F";
            docType.AcFillCraddNo = "F";
            docType.AcUnVatdecForPay = "F";
            docType.AcAddingDocTypeNoShow = "";
            docType.AcReminderWcreditNote = "F";
            docType.AnRoundPrice = decimal.Zero;
            docType.AnRoundT = decimal.Zero;
            docType.AnRoundTfc = decimal.Zero;
            docType.AnRoundValue = decimal.Zero;
            docType.AnRoundValueOc = decimal.Zero;
            docType.AcMatConsumSide = "F";
            docType.AcWriteToDebtCollect = "F";
            docType.AcCreateDocWhenPrinted = "F";
            docType.AcAutoFiscalise = "F";
            docType.AcShow = "T";
            docType.AcDateDueDateDoc = "F";
            // Two boolean columns among the string flags. They default to false, not to "F".
            docType.AbNonDueReminders = (false);
            docType.AcPrintWarehouseAddress = (false);
            docType.AcDoctypeForClosing = "";
            docType.AnTouchIdmain = 0;
            docType.AnTouchIdfb = 0;
            docType.AnTouchIdside = 0;
            docType.AcYearSeparator = "-";
            docType.AcLlsubjCaption1 = "";
            docType.AcLlsubjCaption2 = "";
            docType.AcLlsubjCaption3 = "";
            docType.AcLlsubjCaption4 = "";
            docType.AcLoyaltyPrintDefaultsubj = "F";
            docType.AnAmountInsurance = decimal.Zero;
            docType.AcIntrCalcType = "M";
            docType.AcOmmitLinkDocs = "";
            docType.AcUseDeptFromMove = "F";
            docType.AcAcceptCancelledDocOnAdd = "T";
            docType.AcIsTableDocType = "F";
            docType.AnTouchIdposFast = 0;
            docType.AnRoundPos = decimal.Zero;
            docType.AnRoundPositem = decimal.Zero;

            // Returns the same instance it received, so Create's reassignment keeps the same
            // object.
            return docType;
        }

        /// <summary>
        /// Loads the stored row, applies the country-specific side rows and maps the request over
        /// the stored row. It then writes the working-place, Serbian settings, HE and expense data
        /// before one Save.
        /// </summary>
        [HttpPost, Route("Update")]
        public ActionResult Update(DocumentTypeCreate docType)
        {
            try
            {
                // The request's DocType is the key, matched against AcDocType to find the stored
                // row.
                var oldDocType = _docTypeManager.Get().FirstOrDefault(x => x.AcDocType == docType.DocType);
                if (oldDocType == null)
                {
                    // An unknown code gives 400 with no body, and nothing has been written yet.
                    return BadRequest();
                }

                // Croatian users also update the cash register tip flag. For other countries the
                // DE row is not touched.
                if (UserClaimsHelper.Localization(User) == Localization.Code.HR)
                {
                    // Croatia keeps the tip flag in the DE row. A new row is created when the type
                    // has none.
                    var docTypeDe = _docTypeDeManager.GetById(docType.DocType).FirstOrDefault() ??
                                    new TPaSetDocTypeDe();
                    // IsCashRegisTip true writes "T" and false writes "F".
                    docTypeDe.AcCashRegIsTip = docType.IsCashRegisTip ? "T" : "F";
                    _docTypeDeManager.Update(docTypeDe, UserClaimsHelper.Id(User));
                }

                // Travel orders never keep a refund payment method. It is cleared before mapping
                // so the empty value is written.
                if (docType.IsTravelOrder)
                {
                    docType.PayMethodRefund = "";
                }

                // Maps onto the tracked entity, so request values overwrite the loaded row in
                // place.
                var newDocType = _mapper.Map(docType, oldDocType);
                // Recomputed from the request on every update, as in Create. A request with a null
                // or empty SelectedSerialNumbers therefore sets all five flags to "F".
                newDocType.AcEnterSns = docType.SelectedSerialNumbers?.Any(q => q == "S") ?? false ? "T" : "F";
                newDocType.AcEnterSnk = docType.SelectedSerialNumbers?.Any(q => q == "K") ?? false ? "T" : "F";
                newDocType.AcEnterSnp = docType.SelectedSerialNumbers?.Any(q => q == "P") ?? false ? "T" : "F";
                newDocType.AcEnterSne = docType.SelectedSerialNumbers?.Any(q => q == "E") ?? false ? "T" : "F";
                newDocType.AcEnterSno = docType.SelectedSerialNumbers?.Any(q => q == "O") ?? false ? "T" : "F";
                // Passes the mapped, tracked entity together with the caller's id.
                _docTypeManager.Update(newDocType, UserClaimsHelper.Id(User));
                // Both working-place updates are keyed by the existing row's AnQid, not by the
                // request.
                _docTypeWorkingPlaceManager.UpdateDefaultFiscalDevice(oldDocType.AnQid, docType.DefaultFiscalDevice, docType.MachineName);
                // The device update above also takes MachineName, but the default report is set by
                // the type QID alone.
                _docTypeWorkingPlaceManager.UpdateDefaultReportByDocTypeQid(oldDocType.AnQid, docType.DefaultReport);

                // LPFR server settings are stored only for Serbia with server fiscalization. A
                // settings row keyed by the type code is created when missing.
                if (UserClaimsHelper.Localization(User) == Localization.Code.RS &&
                    UserClaimsHelper.IsInServerFiscalization(User))
                {
                    // The existing settings row for the code, or null when there is none.
                    var sysParams = _sysParamManager.GetRsParamsByDocType(docType.DocType);
                    if (sysParams == null)
                    {
                        // A new settings row carries only the type code until the fields below are
                        // filled.
                        sysParams = new THeFiskSettingsRs
                        {
                            AcDocType = docType.DocType
                        };
                    }
                    sysParams.AcFiscalCheckConnectionServerByDoc = docType.FiscalCheckConnectionServerByDoc;
                    sysParams.AcFiscalServerByDoc = docType.FiscalServerByDoc;
                    sysParams.AcFiscalTaxServerByDoc = docType.FiscalTaxServerByDoc;
                    // The boolean request flag becomes "T" or "F" in the settings row.
                    sysParams.AcIsLPFREnabled = docType.IsLPFREnabled ? "T" : "F";
                    sysParams.AnQIDCert = docType.AnQIDCert;
                    // Written whether the row was found or newly built above.
                    _sysParamManager.UpdateRsParams(sysParams);
                }

                // Same ten HE values as in Create, written for the same code.
                _tPaSetDocTypeHeManager.UpdateInsertSetDocTypeHE(
                    docType.DocType,
                    UserClaimsHelper.Id(User),
                    docType.EInvoiceExportType,
                    docType.EInvoiceExportType2,
                    docType.DocTypeTipFiscalization,
                    docType.DocTypeForPOS,
                    docType.IsOrderCalendar,
                    docType.UseFiscalRounding,
                    docType.MaximumCashAmount,
                    docType.NewDocForEachPackage);

                if (docType.Expenses != null)
                {
                    // Expenses are replaced only when the request sends a list. A null list leaves
                    // the stored expenses as they are.
                    _expenseTypeCRUDManager.EditNewExpenseTypes(_mapper.Map<IEnumerable<tHRSetDocTypeTrvlExp>>(docType.Expenses));
                }
                // A single save after all the changes above, so they are written together.
                _unitOfWork.Save();

                // 200 with no body after the Save succeeds.
                return Ok();
            }
            catch (Exception e)
            {
                // Any failure returns 400 with the exception message as the body.
                return BadRequest(e.Message);
            }
        }

        [HttpGet("GetTravelOrdersDocTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetTravelOrdersDocTypes()
        {
            // "S" and "P" are the setOf and type filters passed to the manager.
            return _mapper.ProjectTo<DocumentType>(_docTypeManager.GetDocTypesBySetOfAndType("S", "P")).ToList();
        }

        /// <summary>
        /// A single optional segment after lookup-items selects this action. Both sides are lowered
        /// before Contains, so "inv" matches a name "Invoice".
        /// </summary>
        [HttpGet("lookup-items/{searchTerm?}")]
        public ActionResult<IEnumerable<DocumentTypeLookupItems>> GetDocTypesLookupItems(
            string searchTerm = "")
        {
            // Matching is case-insensitive on name or view code. An empty term returns every type.
            return _documentTypeManager.GetDocumentTypes()
                .Where(x => string.IsNullOrEmpty(searchTerm) ||
                            x.AcName.ToLower().Contains(searchTerm.ToLower()) ||
                            x.AcDocTypeView.ToLower().Contains(searchTerm.ToLower()))
                .Select(x => new DocumentTypeLookupItems() { DocType = x.AcDocType, DocTypeView = x.AcDocTypeView, Name = x.AcName })
                .ToList();
        }

        /// <summary>
        /// Turns the types for a setOf and type pair into generic lookup items. AsQueryable adapts
        /// the manager's result to the form that ToLookupItems is called on.
        /// </summary>
        [HttpGet("{setOf}/{type}/lookup-items")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetDocumentTypes(string setOf, string type)
        {
            return _documentTypeManager.GetDocumentTypes(setOf, type).AsQueryable().ToLookupItems().ToList();
        }

        /// <summary>
        /// Same as above with two type values. How type1 and type2 combine is left to the manager.
        /// </summary>
        [HttpGet("lookup-items/{setOf}/{type1}/{type2}")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetDocumentTypes(string setOf, string type1,
            string type2)
        {
            return _documentTypeManager.GetDocumentTypes(setOf, type1, type2).AsQueryable().ToLookupItems().ToList();
        }

        /// <summary>
        /// Same case-insensitive search on name or view code as the single-segment lookup, limited
        /// to one setOf and type.
        /// </summary>
        [HttpGet("lookup-items/{setOf}/{type}/{searchTerm?}")]
        public ActionResult<IEnumerable<DocumentTypeLookupItems>> GetDocumentTypesLookupItems(string setOf, string type,
            string searchTerm = "")
        {
            return _documentTypeManager.GetDocumentTypes(setOf, type)
                .Where(x => string.IsNullOrEmpty(searchTerm) ||
                            x.AcName.ToLower().Contains(searchTerm.ToLower()) ||
                            x.AcDocTypeView.ToLower().Contains(searchTerm.ToLower()))
                .Select(x => new DocumentTypeLookupItems() { DocType = x.AcDocType, DocTypeView = x.AcDocTypeView, Name = x.AcName })
                .ToList();
        }

        /// <summary>
        /// searchTerm has no route segment and is read from the query string. For example, view
        /// "300" and name "Sales" give the Value "300 | Sales", which "Sal" matches and "sal" does
        /// not.
        /// </summary>
        [HttpGet("lookup-items/documenttypes/{setOf}/{type1}/{type2}")]
        public ActionResult<object> GetDocumentTypesLookupItems(string setOf, string type1, string type2,
            string searchTerm = "")
        {
            // Searches the combined "view | name" text with a case-sensitive match. It returns at
            // most 10 results, ordered by that text.
            return _documentTypeManager.GetDocumentTypes(setOf, type1, type2)
                .Select(x => new { Key = x.AcDocType, Value = x.AcDocTypeView + " | " + x.AcName })
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.Value.Contains(searchTerm))
                .OrderBy(x => x.Value)
                .Take(10)
                .ToArray();
        }

        /// <summary>
        /// searchTerm again comes from the query string.
        /// </summary>
        [HttpGet("lookup-items/documenttypes/{setOf}")]
        public ActionResult<object> GetDocumentTypesLookupItemsBySetOf(string setOf,
            string searchTerm = "")
        {
            // Same as the method above, but filters by setOf only. The empty type is passed as
            // string.Empty.
            return _documentTypeManager.GetDocumentTypes(setOf, string.Empty)
                .Select(x => new { Key = x.AcDocType, Value = x.AcDocTypeView + " | " + x.AcName })
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.Value.Contains(searchTerm))
                .OrderBy(x => x.Value)
                .Take(10)
                .ToArray();
        }

        /// <summary>
        /// Builds typeahead items for the travel order document types the user may write.
        /// </summary>
        [HttpGet("TravelOrdersAuthDocumentTypes/{searchTerm?}")]
        public ActionResult<IEnumerable<LookupItemResponse>> TravelOrdersAuthDocumentTypes(
            string searchTerm = "")
        {
            // A type is listed when the user may write DENARPOTNAL and has update permission on
            // it, or may write DENARPNSS and has owner update permission.
            var denar = _userAuthV2Service.CanWrite("DENARPOTNAL");
            // Both rights are read once per request and then tested against every security row. A
            // user with write rights on DENARPOTNAL only sees just the rows with
            // AnPermissionUpdate set.
            var denarss = _userAuthV2Service.CanWrite("DENARPNSS");

            // The search runs on the view code only, is case-sensitive, and is capped at
            // TypeaheadHelper.MaxFilterTake.
            return _documentTypeManager.GetAuthDocumentTypes(string.Empty)
                .Where(x => ((denar && x.AnPermissionUpdate) ||
                             (denarss && x.AnPermissionOwnerUpdate)) &&
                            (
                                string.IsNullOrEmpty(searchTerm) ||
                                x.VpaSetDocType.AcDocTypeView.Contains(searchTerm)
                            ))
                .OrderBy(x => x.VpaSetDocType.AcDocTypeView)
                .Take(TypeaheadHelper.MaxFilterTake)
                .AsQueryable().Select(x => new LookupItemResponse
                {
                    Key = x.AcDocType,
                    Designation = x.VpaSetDocType.AcDocTypeView,
                    Name = x.VpaSetDocType.AcName
                }).ToList();
        }

        /// <summary>
        /// Maps each security row one-to-one into DocTypeSecurityModel. A null result from the
        /// manager gives 404.
        /// </summary>
        [HttpGet("AuthDocumentTypes/")]
        public ActionResult<IEnumerable<DocTypeSecurityModel>> AuthDocumentTypes(string searchTerm = "")
        {
            var result = _documentTypeManager.GetAuthDocumentTypes(string.Empty);
            if (result != null)
            {
                return result
                        .Select(d => new DocTypeSecurityModel
                        {
                            DocType = d.AcDocType,
                            CanDelete = d.AnPermissionDelete,
                            CanOwnerDelete = d.AnPermissionOwnerDelete,
                            CanOwnerSelect = d.AnPermissionOwnerSelect,
                            CanOwnerUpdate = d.AnPermissionOwnerUpdate,
                            CanSelect = d.AnPermissionSelect,
                            CanUpdate = d.AnPermissionUpdate,
                            CanUpdatePeriod = d.AnPermissionUpdatePeriod,
                            DocumentTypeId = d.AnDocumentTypeId,
                            PermissionUpdateDate = d.AdPermissionUpdatePeriod
                        })
                        .ToList();
            }

            return NotFound();
        }

        [HttpGet("by/set-of/{setOf}/lookup-items")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetDocumentTypesBySetOf(string setOf)
        {
            // string.Empty for type selects by setOf alone. The next action does the reverse.
            return _documentTypeManager.GetDocumentTypes(setOf, string.Empty).AsQueryable().ToLookupItems().ToList();
        }

        /// <summary>
        /// Selects by type alone by passing string.Empty for setOf.
        /// </summary>
        [HttpGet("by/type/{type}/lookup-items")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetDocumentTypesByType(string type)
        {
            return _documentTypeManager.GetDocumentTypes(string.Empty, type).AsQueryable().ToLookupItems().ToList();
        }

        /// <summary>
        /// The optional search segment goes straight to the manager, as null when omitted. Each
        /// type is reduced to its code, view code and name.
        /// </summary>
        [HttpGet("POS-lookup-items/{searchTerm?}")]
        public ActionResult<IEnumerable<DocumentTypeLookupItems>> GetPOSDocumentTypes(
            string searchTerm)
        {
            var docTypeList = _documentTypeManager.GetPOSDocumentTypes(searchTerm).Select(x =>
                new DocumentTypeLookupItems()
                {
                    DocType = x.AcDocType,
                    DocTypeView = x.AcDocTypeView,
                    Name = x.AcName
                }).ToList();

            return (docTypeList);
        }
        
        /// <summary>
        /// All three inputs come from the query string, and the manager's boolean is returned as
        /// the body.
        /// </summary>
        [HttpGet, Route("CheckFiscalWorkplaceDuplicate")]
        public bool CheckFiscalWorkplaceDuplicate(string docType, string fiscalWorkplace, string device)
        {
            return _docTypeManager.CheckFiscalWorkplaceDuplicate(docType, fiscalWorkplace, device);
        }

        [HttpGet, Route("GetIssuedInvoicesBillingDocTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetIssuedInvoicesBillingDocTypes()
        {
            // Issued invoice billing types, projected without enrichment.
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetIssuedInvoicesBillingDocTypes()).ToList();
        }

        /// <summary>
        /// Returns the printing client's boolean for the type. The call data combine the user's
        /// claims with the session cache.
        /// </summary>
        [HttpGet, Route("CheckFiscConnection/{docType}")]
        public async Task<bool> CheckFiscConnection(string docType)
        {
            return await _printingClient.CheckFiscConnection(UserClaimsHelper.WFApiData(User, _sessionCache),
                 docType);
        }

        [HttpGet, Route("GetKEPDocTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetKEPDocTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetKEPDocTypes()).ToList();
        }
        
        /// <summary>
        /// search is nullable and comes from the query string. Null is passed to the manager as is.
        /// </summary>
        [HttpGet, Route("GetDocTypeNegProcurement")]
        public ActionResult<IEnumerable<DocumentType>> GetDocTypeNegProcurement(string? search = null)
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.DocTypeNegProcurement(search)).ToList();
        }
        
        [HttpGet, Route("GetBalanceDocTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetBalanceDocTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetBalanceDocTypes()).ToList();
        }

        /// <summary>
        /// Answers whether any fiscalisation record, from moves or from orders, exists for the
        /// type.
        /// </summary>
        [HttpGet]
        [Route("DocTypeHasFiscalDocs/{docType}")]
        public ActionResult<bool> DocTypeHasFiscalDocs(string docType)
        {
            // Both sources are read before the check, even when the first already has entries.
            var fiscDocs = _tHeMoveFiscalisationManager.GetByDocType(docType);
            var posDocs = _tHeOrderFiscalisationManager.GetByDocType(docType);

            // True when either the move or the order fiscalisation records contain any entry for
            // the type. Null from a manager counts as none.
            if ((fiscDocs != null && fiscDocs.Count() > 0) ||
                (posDocs != null && posDocs.Count() > 0))
                return true;

            // Neither source had entries, or both managers gave null.
            return false;
        }
        
        [HttpGet, Route("GetTipFiscalizationDocType")]
        public ActionResult<IEnumerable<DocumentType>> GetTipFiscalizationDocType()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.DocTypeTipFiscalization()).ToList();
        }
        
        [HttpGet, Route("GetDocTypeProd")]
        public ActionResult<IEnumerable<DocumentType>> GetDocTypeProd()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetDocTypeProd()).ToList();
        }
        
        [HttpGet, Route("GetInventoryFixedAssetsTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetInventoryFixedAssetsTypes()
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetInventoryFixedAssetsDocumentTypes()).ToList();
        }

        /// <summary>
        /// Deletes by model.Id and always answers 200 with a DeleteResponse. A failure appears in
        /// Error and not as an error status.
        /// </summary>
        [HttpPost, Route("Remove")]
        public ActionResult<DeleteResponse> Remove(GetByIdRequest model)
        {
            var result = new DeleteResponse();
            try
            {
                // A false return without an exception leaves Error unset, so callers check
                // IsDeleted as well as Error.
                result.IsDeleted = _docTypeManager.Delete(model.Id);
            }
            catch (Exception ex)
            {
                // The log entry records the failing id and the caller's domain and user name along
                // with the message.
                _logger.LogError(new LogModelOut
                {
                    Action = "Remove",
                    Area = (int)AreaType.WEBSITE,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = model.Id,
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User)
                });
                // The inner exception message is preferred, since it usually carries the database
                // error. The caller gets 200 with IsDeleted false.
                result.Error = ex.InnerException?.Message ?? ex.Message;
                result.IsDeleted = false;
            }

            // 200 with the response object whether or not the delete succeeded.
            return result;
        }

        /// <summary>
        /// Copies statuses from one type to another through a GET route with three path segments.
        /// </summary>
        [HttpGet, Route("CopyStatus/{docTypeFrom}/{docTypeTo}/{overlap}")]
        public ActionResult CopyStatus(string docTypeFrom, string docTypeTo, bool overlap)
        {
            try {
                // overlap is passed to the manager unchanged. On failure the error is logged and
                // 400 is returned without details.
                _docTypeManager.CopyStatus(docTypeFrom, docTypeTo, UserClaimsHelper.Id(User), overlap);
                return Ok();
            }
            catch (Exception ex)
            {
                // The Request field holds both codes joined by "->", so a copy from A to B logs
                // "A->B".
                _logger.LogError(new LogModelOut
                {
                    Action = "Remove",
                    Area = (int)AreaType.WEBSITE,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = docTypeFrom + "->" + docTypeTo,
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User)
                });
                
                // 400 without a body. The details are only in the log entry above.
                return BadRequest();
            }
            
        }

        /// <summary>
        /// search comes from the query string and is passed to the manager, and the result is
        /// materialized as a list.
        /// </summary>
        [HttpGet, Route("FindCommodityPackages")]
        public ActionResult<List<SetDocTypeLookup>> FindCommodityPackages(string search)
        {
            return _documentTypeManager.FindCommodityPackages(search).ToList();
        }

        /// <summary>
        /// acKey comes from the query string.
        /// </summary>
        [HttpGet, Route("GetCommodityPackages")]
        public ActionResult<List<SetDocTypeLookup>> GetCommodityPackages(string acKey)
        {
            return _documentTypeManager.GetCommodityPackages(acKey).ToList();
        }

        /// <summary>
        /// Returns the manager's string for the type code as the response body.
        /// </summary>
        [HttpGet, Route("GetAcIdentByDocType/{docType}")]
        public ActionResult<string> GetAcIdentByDocType(string docType)
        {
            return _docTypeManager.GetAcIdentByDocType(docType);
        }

        /// <summary>
        /// Performed task types are projected after AsQueryable, like the other lists.
        /// </summary>
        [HttpGet, Route("GetPerformedTasksDocTypes")]
        public ActionResult<IEnumerable<DocumentType>> GetPerformedTasksDocTypes()
        {
            var docTypes = _documentTypeManager.GetPerformedTasksDocTypes();
            // AsQueryable lets ProjectTo accept whatever sequence the manager returns.
            return _mapper
                .ProjectTo<DocumentType>(docTypes.AsQueryable())
                .ToList(); 
        }
    }
}
