/*
 * Exposes an HTTP API for travel orders: listing, reading, creating, updating, copying and
 * deleting orders, plus their distances, daily allowances, expenses, attachments, totals, lookup
 * lists, workflow approval requests and printed reports. Most read endpoints load a header through
 * the travel order manager and then enrich it by calling the private helpers, such as the
 * header-data, display and distance-address builders, which consult document types, persons,
 * vehicles and classifications. Write endpoints pass data to the managers, which report success as
 * the strings "T" or "F", and some of them commit through the shared unit of work. Identity comes
 * from the request's claims through UserClaimsHelper, and calls to the workflow and document
 * services also pass the session cache.
 */
using DocumentFormat.OpenXml.Office2010.ExcelAc;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Wordprocessing;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using LanreVex.SelsaVia;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Contracts.TravelOrders;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.XmlModels;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.Models.TravelOrders;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action is routed under this prefix, and actions with their own template append to it,
    /// for example GET api/v1/travel-orders/all-data/{acKey}.
    /// </summary>
    [Route("api/v1/travel-orders")]
    public class TravelOrdersController : PantheonController
    {
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly ITravelOrderDistanceManager _distanceManager;
        private readonly ITravelOrderDailyAllowManager _dailyAllowManager;
        private readonly ITravelOrderExpenseManager _expenseManager;
        private readonly ITravelOrderAttachmentManager _attachmentManager;
        private readonly ITHrTrvlItemManager _tHrTrvlItemManager;
        private readonly IWorkerManager _employeeManager;
        private readonly IDepartmentManager _departmentManager;
        private readonly ISubjectManager _subjectManager;
        private readonly ISysUserManager _sysUserManager;
        private readonly IWorkerJobManager _workerJobManager;
        private readonly ITravelOrderTotalsManager _travelOrderTotalsManager;
        private readonly ITravelOrderNotesManager _travelOrderNotesManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly IVehicleManager _vehicleManager;
        private readonly ITravelOrderDeleteManager _travelOrderDeleteManager;
        private readonly ITravelOrderExpenseTypeManager _travelOrderExpenseTypeManager;
        private readonly IThrPrsnJobManager _thrPrsnJobManager;
        /// <summary>
        /// Handed, with the user's claims, to UserClaimsHelper.WFApiData each time a workflow,
        /// printing or document service call is made.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        private readonly IPAASApiDocumentClient _pAASApiDocumentClient;
        private readonly ITmnDocumentManager _documentManager;
        /// <summary>
        /// One unit of work is shared by the managers, so a Save call commits whatever the
        /// preceding manager calls staged, as in the km counter recalculation and the print
        /// template create and remove steps.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IGranulesManager _granulesManger;
        private readonly IAuthorizationManager _authorizationManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly ITPaUserPrsnSettingManager _tPaUserPrsnSettingManager;
        private readonly IDocTypeStatusManager _docTypeStatusManager;
        private readonly IClassificationManager _classificationManager;
        private readonly IThrPrsnWorkerGroupManager _thrPrsnWorkerGroupManager;
        private readonly IWFApiTravelOrdersClient _wfApiTravelOrdersClient;
        private readonly ITPaWorkflowDefinitionManager _tPaWorkflowDefinitionManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly ITPaLogManager _tPaLogManager;
        private readonly IWFApiPrintingClient _wFApiPrintingClient;
        private readonly ILogger<AuthenticationController> _logger;
        private readonly AppSettings _appSettings;
        private readonly IVhrPrsnWorkerGroupManager _vhrPrsnWorkerGroupManager;

        /// <summary>
        /// All collaborators arrive through dependency injection. The mapper goes to the base
        /// controller, whose _mapper field the actions use for every model conversion.
        /// </summary>
        public TravelOrdersController(
            AutoMapper.IMapper mapper,
            ITravelOrderManager travelOrderManager,
            ITravelOrderDistanceManager distanceManager, 
            ITravelOrderDailyAllowManager dailyAllowManager,
            ITravelOrderExpenseManager expenseManager,
            ITravelOrderAttachmentManager attachmentManager,
            ITHrTrvlItemManager tHrTrvlItemManager,
            IWorkerManager workerManager,
            IDepartmentManager departmentManager,
            ISubjectManager subjectManager,
            ISysUserManager sysUserManager,
            IWorkerJobManager workerJobManager,
            ITravelOrderTotalsManager travelOrderTotalsManager,
            ITravelOrderNotesManager travelOrderNotesManager,
            IVpaSysParamManager vpaSysParamManager,
            IDocumentTypeManager documentTypeManager,
            IvhrPrsnManager vhrPrsnManager,
            IVehicleManager vehicleManager,
            ITravelOrderDeleteManager travelOrderDeleteManager,
            ITravelOrderExpenseTypeManager travelOrderExpenseTypeManager,
            IThrPrsnJobManager thrPrsnJobManager,
            ISessionCache sessionCache,
            IPAASApiDocumentClient pAASApiDocumentClient,
            ITmnDocumentManager documentManager,
            IUnitOfWork unitOfWork,
            IGranulesManager granulesManger,
            IAuthorizationManager authorizationManager,
            IThrPrsnManager thrPrsnManager,
            ITPaUserPrsnSettingManager tPaUserPrsnSettingManager,
            IDocTypeStatusManager docTypeStatusManager,
            IClassificationManager classificationManager,
            IThrPrsnWorkerGroupManager thrPrsnWorkerGroupManager,
            IWFApiTravelOrdersClient wfApiTravelOrdersClient,
            ITPaWorkflowDefinitionManager tPaWorkflowDefinitionManager,
            ITPaSysParamManager tPaSysParamManager,
            ITPaUserTemplateManager tPaUserTemplateManager,
            ITPaLogManager tPaLogManager,
            IWFApiPrintingClient wFApiPrintingClient,
            ILogger<AuthenticationController> logger,
            IOptions<AppSettings> appSettings,
            IVhrPrsnWorkerGroupManager vhrPrsnWorkerGroupManager) : base(mapper)
        {
            _travelOrderManager = travelOrderManager;
            _distanceManager = distanceManager;
            _dailyAllowManager = dailyAllowManager;
            _expenseManager = expenseManager;
            _attachmentManager = attachmentManager;
            _tHrTrvlItemManager = tHrTrvlItemManager;
            _travelOrderTotalsManager = travelOrderTotalsManager;
            _employeeManager = workerManager;
            _departmentManager = departmentManager;
            _subjectManager = subjectManager;
            _sysUserManager = sysUserManager;
            _workerJobManager = workerJobManager;
            _travelOrderNotesManager = travelOrderNotesManager;
            _documentTypeManager = documentTypeManager;
            _vpaSysParamManager = vpaSysParamManager;
            _vhrPrsnManager = vhrPrsnManager;
            _vehicleManager = vehicleManager;
            _travelOrderDeleteManager = travelOrderDeleteManager;
            _travelOrderExpenseTypeManager = travelOrderExpenseTypeManager;
            _thrPrsnJobManager = thrPrsnJobManager;
            _sessionCache = sessionCache;
            _pAASApiDocumentClient = pAASApiDocumentClient;
            _documentManager = documentManager;
            _unitOfWork = unitOfWork;
            _granulesManger = granulesManger;
            _authorizationManager = authorizationManager;
            _thrPrsnManager = thrPrsnManager;
            _tPaUserPrsnSettingManager = tPaUserPrsnSettingManager;
            _docTypeStatusManager = docTypeStatusManager;
            _classificationManager = classificationManager;
            _thrPrsnWorkerGroupManager = thrPrsnWorkerGroupManager;
            _wfApiTravelOrdersClient = wfApiTravelOrdersClient;
            _tPaWorkflowDefinitionManager = tPaWorkflowDefinitionManager;
            _tPaSysParamManager = tPaSysParamManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _tPaLogManager = tPaLogManager;
            _wFApiPrintingClient = wFApiPrintingClient;
            _logger = logger;
            // The options wrapper is unwrapped once here, so later reads see the settings as they
            // were when the controller was built.
            _appSettings = appSettings.Value;
            _vhrPrsnWorkerGroupManager = vhrPrsnWorkerGroupManager;
        }

        /// <summary>
        /// Returns one page of travel orders. The current user's worker code and the "only leader"
        /// setting are passed to the manager, and a user limited to their own data also gets the
        /// request's worker filter overwritten.
        /// </summary>
        [HttpGet]
        public ActionResult<PagedResult<TravelOrdersList>> GetTravelOrderItems([FromQuery] TravelOrderPagedRequest pagedRequest)
        {
            bool onlyLeader = IsTravelOrderOnlyLeader();
            string userWorkerCode = getCurrentUserWorkerCode();
            // Overwriting UserWorker here means a caller with only the own-data permission cannot
            // widen the list by sending another worker code in the query.
            if (HasPermissionForOwnData())
            {
                pagedRequest.UserWorker = userWorkerCode;
            }

            // Both the worker code and the only-leader flag are passed whether or not the own-data
            // rule applied, so the manager can apply the leader restriction on its own.
            PagedResult<TravelOrdersList> pagedResult = _travelOrderManager.Get(pagedRequest, userWorkerCode, onlyLeader);
              
            // A null page gives 404. Otherwise the items are materialised into a list before the
            // page is returned.
            if (pagedResult != null) 
            {
                var items = pagedResult.Items.ToList();              
                pagedResult.Items = items;

                return pagedResult;
            }

            return NotFound();
        }

        /// <summary>
        /// Returns only the stored header, with none of the enrichment the all-data endpoint adds.
        /// </summary>
        [HttpGet("{acKey}")]
        public ActionResult<TravelOrder> GetTravelOrder(string acKey)
        {
            return ItemResult<TravelOrder>(_travelOrderManager.Get(acKey));
        }

        /// <summary>
        /// Builds the complete view of one travel order for the editing screen: the enriched
        /// header, distances with readable addresses, daily allowances, expenses, attachments,
        /// totals, the worker's photo and avatar, and the key of any other order using the same
        /// vehicle at an overlapping time.
        /// </summary>
        [HttpGet("all-data/{acKey}")]
        public ActionResult<TravelOrderAllDataResponse> GetTravelOrderAllData(string acKey)
        {
            // The manager result is mapped before the null check, so a missing order shows up as a
            // null header and gives 404.
            var data = _travelOrderManager.Get(acKey);
            var header = _mapper.Map<TravelOrder>(data);

            if (header == null)
            {
                return NotFound();
            }
            // An order whose document type cannot be found gives 403 instead of a partial
            // response.
            var docType = _documentTypeManager.GetDocumentTypeById(header.DocumentType);
            if (docType == null)
            {
                return Forbid();
            }

            // This has to run before the classification check, because GetAllHeaderData is what
            // copies the document type's classification id onto the header.
            header = GetAllHeaderData(acKey, header, docType);
            // Only document types with a classification go on to the workflow lookup, which may
            // fill the employee and leader dropdowns.
            if (header.ClassificationId != null)
            {
                header = SetIsWFClassification(header);
            }

            // Called with no ordinal number, so every distance row of the order is returned.
            var distances = GetDistancesWithAddress(acKey, docType);

            // The remaining parts are read directly by key. Totals come from GetTotals, so they
            // are zero when no totals row exists.
            var response = new TravelOrderAllDataResponse
            {
                Header = header,
                Distances = distances,
                DailyAllows = _mapper.Map<List<TravelOrderDailyAllow>>(_dailyAllowManager.Get(acKey).ToList()),
                Expenses = _mapper.Map<List<TravelOrderExpense>>(_expenseManager.GetAll(acKey).ToList()),
                Attachments = _mapper.Map<List<TravelOrderAttachment>>(_attachmentManager.Get(acKey).ToList()),
                Totals = GetTotals(acKey)
            };

            // The photo and letter avatar are only filled when the header names a worker and that
            // person can be found. Otherwise both keep whatever the mapped header already held.
            if (!string.IsNullOrEmpty(header.Worker))
            {
                var user = _vhrPrsnManager.GetById(header.Worker);
                if (user != null)
                {
                    header.ProfilePhoto = LanreVex.WebApiDomain.Helpers.ImageHelper.GetOptimalSizeImage(user.AcIcon);
                    header.Avatar = LanreVex.WebApiDomain.Helpers.ImageHelper.GetWorkerLetterAvatar(user.AcWorker, user.AcName, user.AcSurname);
                }
            }

           // Each distance's time range is checked against other orders for the same car. The loop
           // stops at the first clash, so AcKeyInUse holds one conflicting key at most, and an
           // order with no distances keeps the value the response was created with.
           foreach (var distance in response.Distances)
            {
                response.AcKeyInUse = CheckIfVehicleInUse(response.Header.AcKey, response.Header.CarRegNo, distance.DateHourFrom, distance.DateHourTo);
                if (!string.IsNullOrEmpty(response.AcKeyInUse))
                {
                    break;
                }
            }
            // Each expense gets its currency price as a string made by the shared
            // decimal-to-database formatter, next to the decimal value.
            var expenses = response.Expenses;
            if (expenses.Count() > 0)
            {
                foreach (var expense in expenses)
                {
                    expense.PriceCurrencyString = CastingHelper.DecimalToStringDb(expense.PriceCurrency);
                }
            }
            return response;
        }

        /// <summary>
        /// Gives the totals alone, so the client can refresh them without reloading the whole
        /// order.
        /// </summary>
        [HttpGet("total-data/{acKey}")]
        public ActionResult<TravelOrderTotalsResponse> GetTravelOrderTotals(string acKey)
        {
            TravelOrderTotalsResponse totals = GetTotals(acKey);

            return totals;
        }

        /// <summary>
        /// Starts from zero amounts in the system currency and overwrites the four stored amounts
        /// when a totals row exists for the key. Paid is always zero here.
        /// </summary>
        private TravelOrderTotalsResponse GetTotals(string acKey)
        {
            var totals = new TravelOrderTotalsResponse
            {
                DailyAllows = 0,
                Distances = 0,
                Expenses = 0,
                Paid = 0,
                Total = 0,
                Currency = _vpaSysParamManager.GetCurrency()
            };

            // The name says these are the amounts in the primary currency, which is why the
            // currency set above comes from the system parameters and not from the row.
            var totalsForPrimaryCurrency = _travelOrderTotalsManager.Get(acKey);
            if (totalsForPrimaryCurrency != null)
            {
                totals.Distances = (decimal)(totalsForPrimaryCurrency?.AnMileage);
                totals.DailyAllows = (decimal)(totalsForPrimaryCurrency?.AnDailyAllow);
                totals.Expenses = (decimal)(totalsForPrimaryCurrency?.AnExpenses);
                totals.Total = (decimal)(totalsForPrimaryCurrency.AnValue);
                totals.Paid = 0;
            }

            return totals;
        }

        /// <summary>
        /// Adds a header only. When the manager reports success, the result is re-read using the
        /// key it returned.
        /// </summary>
        [HttpPost]
        public ActionResult<TravelOrder> AddTravelOrder(TravelOrder travelOrder)
        {
            var status = _travelOrderManager.Add(travelOrder, UserClaimsHelper.Id(User));

            return ItemResult<TravelOrder>(status, () => _travelOrderManager.Get(status.AcCode));
        }

        /// <summary>
        /// Saves a new order with all its parts in one request. The header is added first, and only
        /// when that gives "T" are the new key stamped on the child rows and each part saved as its
        /// SaveFlags ask. A part that is not flagged reports "T" without being touched, and the
        /// combined status object is returned.
        /// </summary>
        [HttpPost("all-data")]
        public async Task<ActionResult<TravelOrderSaveStatus>> AddTravelOrderAllDataAsync(TravelOrderAllData travelOrder)
        {
            var userId = UserClaimsHelper.Id(User);
            // The car registration picks the vehicle whose name is stored on the header. With no
            // matching vehicle, the client-sent Vehicle value stays as it is.
            var vehicle = _vehicleManager.GetVehicleByCarReg(travelOrder?.Header?.CarRegNo);
            if (vehicle != null)
            {
                travelOrder.Header.Vehicle = vehicle.Name;
            }

            // The job id is resolved from the worker and job name. It becomes null when no
            // matching job exists for that person.
            var jobId = _thrPrsnJobManager.GetPersonJob(travelOrder.Header.Worker, travelOrder.Header.Job)?.anId;
            travelOrder.Header.JobId = jobId;

            // The returned AcCode is the key of the new header, and every child row is tied to it
            // by SetAcKey below.
            var headerStatus = _travelOrderManager.Add(travelOrder.Header, userId);
            
            var status = new TravelOrderSaveStatus {
                AcKey = headerStatus.AcCode,
                HeaderStatus = headerStatus.Status
            };

            // When the header save fails, null is returned and no child part is saved.
            if (status.HeaderStatus == "F")
            {
                return null;
            } 
            else if (status.HeaderStatus == "T")
            {
                // The keys must be stamped before the part updates, because the client sends child
                // rows before a header key exists.
                SetAcKey(status.AcKey, travelOrder);
                // The distance update also gets the document type and worker, which the other part
                // updates do not receive.
                status.DistancesStatus = travelOrder.SaveFlags?.SaveDistances == true ? _distanceManager.Update(travelOrder.Distances, userId, travelOrder.Header.DocumentType, travelOrder.Header.Worker).Status : "T";
                status.DailyAllowsStatus = travelOrder.SaveFlags?.SaveDailyAllows == true ? _dailyAllowManager.Update(travelOrder.DailyAllows, userId).Status : "T";
                status.ExpensesStatus = travelOrder.SaveFlags?.SaveExpenses == true ? _expenseManager.Update(travelOrder.Expenses, userId).Status : "T";
                // Attachments go to the external document service, so this is the only awaited
                // part. Its status can also be null when the document cannot be created there.
                status.AttachmentsStatus = travelOrder.SaveFlags?.SaveAttachments == true ? await ManageAttachments(travelOrder.Attachments, travelOrder.Header) : "T";
            }

            return Ok(status);
        }

        /// <summary>
        /// Uploads attachments for an existing order. The header is loaded and enriched first so
        /// ManageAttachments receives the same kind of header as on the all-data path.
        /// </summary>
        [HttpPost("save-attachments/{acKey}")]
        public async Task<string> SaveAttachments(string acKey, IEnumerable<TravelOrderAttachment> attachments)
        {
            var header = _mapper.Map<TravelOrder> (_travelOrderManager.Get(acKey));
            var docType = _documentTypeManager.GetDocumentTypeById(header.DocumentType);
            header = GetAllHeaderData(acKey, header, docType);

            return await ManageAttachments(attachments, header);
        }

        /// <summary>
        /// Creates a document in the external document system for the order, copies the order's
        /// data onto the local document record, links that document to the order key and then
        /// uploads the first attachment marked as new. It returns "T" only when the upload response
        /// is not null, "F" for an empty list or when nothing new was uploaded, and null when
        /// document creation fails.
        /// </summary>
        private async Task<string> ManageAttachments(IEnumerable<TravelOrderAttachment> attachments, TravelOrder travelOrder)
        {
            // An empty list returns "F" before any external call, so no document is created for
            // it.
            if (attachments.Count() == 0)
            {
                return "F";
            }

            // Items with QId 0 count as not yet stored. Only the first of them is uploaded in this
            // call.
            var attachmentToAdd = attachments.Where(x => x.QId == 0).FirstOrDefault();
            
            // The order header is mapped into the create-document request, so the new document
            // carries the order's own data.
            var createAttachmentRequest = _mapper.Map<CreateDocumentRequest>(travelOrder);
            var createNewAttachmentResponse = await _pAASApiDocumentClient.CreateNewDocument(UserClaimsHelper.WFApiData(User, _sessionCache), createAttachmentRequest);
            if (createNewAttachmentResponse == null)
            {
                return null;
            }
            // The same key is used to find the local record, to link the order and to attach the
            // file.
            var documentKey = createNewAttachmentResponse.DocumentKey;

            // The local record created for the new document is loaded and overlaid with the
            // order's values, then committed at once so it is stored before the connection is
            // added.
            var documentSystem = _documentManager.GetByQId(createNewAttachmentResponse.DocumentKey);
            var tMnDocuments = _mapper.Map<TravelOrder, TMnDocuments>(travelOrder, documentSystem);
            _documentManager.Update(tMnDocuments, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            // The link is stored with an empty form name, keyed by the travel order key and the
            // new document id.
            _documentManager.AddDocumentConnections(new AddDocumentConnection { AcKey = travelOrder.AcKey, DocumentQid = documentKey, FormName = string.Empty });

            // When no new attachment exists, the document and its link are already stored and the
            // method returns "F".
            if (attachmentToAdd != null)
            {
                var createNewDocumentResponse = await _pAASApiDocumentClient.CreateNewAttachment(
                    UserClaimsHelper.WFApiData(User, _sessionCache),
                    new CreateAttachmentRequest { DocumentKey = documentKey, attachmentFileName = attachmentToAdd.DocName, FileAttached = "true" },
                    attachmentToAdd.Bytes);
                if (createNewDocumentResponse != null)
                {
                    return "T";
                }
            }
            return "F";
        }

        /// <summary>
        /// Fills every display and navigation field of a header: document type name and code, job,
        /// worker name and legislation, vehicle text, km price rate, map API key, previous and next
        /// order keys, document type flags, attachment links and approver name. It is shared by the
        /// read, update and attachment endpoints so they all return the same shape.
        /// </summary>
        private TravelOrder GetAllHeaderData(string acKey, TravelOrder header, VPaSetDocType docType)
        {
            // GetHeaderDisplay yields a separate object, and only its chosen fields are copied
            // back, so the header keeps everything else it already had.
            var headerDisplay = GetHeaderDisplay(header);

            header.Job = headerDisplay.Job;
            header.ShowDocType = headerDisplay.ShowDocType;
            header.DocumentType = headerDisplay.DocumentType;
            header.WorkerFullName = headerDisplay.WorkerFullName;
            header.WorkerLegislation = headerDisplay.WorkerLegislation;
            // Joins the registration and the vehicle name. For example CarRegNo "AB-123" with
            // Vehicle "Van" gives "AB-123, Van", and with no vehicle name just "AB-123".
            header.VehicleDisplay = string.Format("{0}{1}", header?.CarRegNo, string.IsNullOrEmpty(header?.Vehicle) ? string.Empty : ", " + header.Vehicle);
            // The km price factor depends on the order date and the system currency, so changing
            // either changes the rate shown.
            header.PriceKmRate = _travelOrderManager.GetPriceKmFactor(header.Date, _vpaSysParamManager.GetCurrency());
            header.GoogleApiKey = _travelOrderManager.GetGoogleApiKey();
            // Previous and next keys are looked up within the same document type and worker, and
            // they respect the user's GR_TO granule.
            header.PrevAcKey = GetPrevKey(acKey, header.DocumentType, header.Worker);
            header.NextAcKey = GetNextKey(acKey, header.DocumentType, header.Worker);
            header.ClassificationId = docType.AnClassificationId;
            header.DocTypeDMS = docType.AcDocTypeDms;
            // Document type settings arrive as "T"/"F" strings. Any value other than "T",
            // including null, becomes false.
            header.IsPrintOpt = docType.AcPrintOpt == "T";
            header.IsObligDept = docType.AcIsObligDept == "T";
            header.IsObligCostDrv = docType.AcIsObligCostDrv == "T";
            header.AttachmentLinkData = _attachmentManager.GetAttachmentLink(header.AcKey).ToList();
            // The dropdown lists start empty. SetIsWFClassification fills them only for workflow
            // classifications.
            header.Employees = new List<EmployeeFilterData>();
            header.Leaders = new List<EmployeeFilterData>();

            // The approver's name is shown from the system user's worker code, and only when an
            // approver id is set and that user exists.
            if (header.ApprovedBy != null)
            {
                var approver = _sysUserManager.GetUserById(header.ApprovedBy.Value);
                if (approver != null)
                {
                    header.ApprovedByFullName = approver.AcWorker;
                }
            }

            return header;
        }

        /// <summary>
        /// Updates an existing header and returns it enriched the same way as a read. Vehicle name
        /// and job id are resolved again from the submitted registration and job, and a missing
        /// document type is taken from the stored order.
        /// </summary>
        [HttpPut("{acKey}")]
        public ActionResult<TravelOrder> UpdateTravelOrder(string acKey, TravelOrder travelOrder)
        {
            var vehicle = _vehicleManager.GetVehicleByCarReg(travelOrder?.CarRegNo);
            if (vehicle != null)
            {
                travelOrder.Vehicle = vehicle.Name;
            }

            var jobId = _thrPrsnJobManager.GetPersonJob(travelOrder.Worker, travelOrder.Job)?.anId;
            travelOrder.JobId = jobId;

            // Clients may omit the document type on update. It is then filled from the stored
            // header, because both the later document type lookup and the header enrichment need
            // it.
            if (string.IsNullOrEmpty(travelOrder.DocumentType))
            {
                travelOrder.DocumentType = _travelOrderManager.Get(travelOrder.AcKey).AcDocType;
            }

            // A manager result of "F" returns its error text as 400, and the enrichment below is
            // skipped.
            var status = _travelOrderManager.Update(acKey, travelOrder, UserClaimsHelper.Id(User));
            if (status.Status == "F")
            {
                return BadRequest(status.Error);
            }

            // The document type is read after the update so the returned flags match the type now
            // saved on the order.
            var docType = _documentTypeManager.GetDocumentTypeById(travelOrder.DocumentType);

            return GetAllHeaderData(acKey, travelOrder, docType);
        }

        /// <summary>
        /// Prepares a blank header for a new order. It picks a document type when none is given,
        /// checks that the user may write that type, and fills defaults for the type's travel
        /// worker.
        /// </summary>
        [HttpGet("header-default-data")]
        public ActionResult<TravelOrder> GetHeaderDefaultData(string docType, string workerCode = "")
        {
            // The write-permission lookups differ depending on whether the worker asked for is the
            // current user. An empty workerCode matches only when the user has no worker code.
            var isUserWorker = getCurrentUserWorkerCode() == workerCode;

            // Without a document type, the first writable type from the manager is used. If there
            // is none, docType stays empty and the check below decides.
            if (string.IsNullOrEmpty(docType))
            {
                var docTypes = _documentTypeManager.GetDocumentTypesWrite("S", string.Empty, isUserWorker);
                var result = docTypes.Select(x => x.AcDocType).FirstOrDefault();
                if (result != null)
                {
                    docType = result;
                }
            }

            // The worker whose defaults are filled in is AcWorkerTrvl from the allowed document
            // type, not the workerCode sent by the client.
            var departmentAndWorkerTroActive = _documentTypeManager
                .GetTravelOrdersDefaultDocumentTypeWrite(docType, isUserWorker)
                .Select(x => new { x.AcDocType, x.AcWorkerTrvl })
                .FirstOrDefault();

            // No writable match gives 403.
            if (departmentAndWorkerTroActive == null)
            {
                return Forbid();
            }

            var headerDefault = GetHeaderDefault(departmentAndWorkerTroActive.AcDocType, departmentAndWorkerTroActive.AcWorkerTrvl);

            return headerDefault;
        }

        /// <summary>
        /// Copies one order onto another key through the manager and, on success, returns the
        /// header stored under the key the manager reports.
        /// </summary>
        [HttpGet("from/{acKeyFrom}/to/{acKeyTo}")]
        public ActionResult<TravelOrder> CopyTravelOrder(string acKeyFrom, string acKeyTo)
        {
            var status = _travelOrderManager.Copy(acKeyFrom, acKeyTo, UserClaimsHelper.Id(User));
            return ItemResult<TravelOrder>(status, () => _travelOrderManager.Get(status.AcCode));
        }

        /// <summary>
        /// Gives 200 only for a "T" result. Any other status returns the manager's error as 400.
        /// </summary>
        [HttpDelete("{acKey}")]
        public ActionResult DeleteTravelOrder(string acKey)
        {
            var status = _travelOrderManager.Delete(acKey, UserClaimsHelper.Id(User));
            if (status.Status == "T")
            {
                return Ok();
            }
            return BadRequest(status.Error);
        }

        /// <summary>
        /// Tells the client whether the order can be deleted. The document type is added from the
        /// header and is null when the order does not exist.
        /// </summary>
        [HttpGet("delete-status/{acKey}")]
        public ActionResult<TravelOrderDeleteResponse> GetDeleteStatus(string acKey)
        {
            var status = _travelOrderDeleteManager.CheckDeleteStatus(acKey);
            status.DocType = _travelOrderManager.Get(acKey)?.AcDocType;

            return status;
        }

        /// <summary>
        /// Gathers the report data for one order: the report position mapped to the API model, the
        /// ticket costs and the advance payment.
        /// </summary>
        [HttpGet("report-data/{acKey}")]
        public ActionResult<TravelOrder3CC> Get3CCreportData(string acKey)
        {
            var position = _mapper.Map<TravelReportPosition>(_travelOrderManager.GetReportPosition(acKey));

            var response = new TravelOrder3CC
            {
                Position = position,
                TicketCosts = _travelOrderManager.GetTicketCosts(acKey),
                AdvancePayment = _travelOrderManager.GetAdvancePayment(acKey)
            };

            return response;
        }

        /// <summary>
        /// Looks up the expense type configured for a document type and numeric type, mapped to the
        /// response model.
        /// </summary>
        [HttpGet("get-expense-type/{doctype}/{type}")]
        public ActionResult<TravelOrderExpenseTypeResponse> GetExpenseType(string docType, int type)
        {
            var response = _mapper.Map<TravelOrderExpenseTypeResponse>(_travelOrderExpenseTypeManager.GetByType(docType, type));

            return response;
        }

        /// <summary>
        /// Returns a small header with worker code, full name and department for a worker from the
        /// travel authorisation list. SingleOrDefault gives null when there is no match and throws
        /// when the code appears more than once.
        /// </summary>
        [HttpGet("default-header-user/{acWorker}")]
        public ActionResult<TravelOrder> GetDefaultHeaderUser(string acWorker)
        {
            var response = _vhrPrsnManager.GetTrvlAutho().Where(x => x.AcWorker == acWorker).Select(x => new TravelOrder
            {
                Worker = x.AcWorker,
                WorkerFullName = x.AcName + " " + x.AcSurname,
                Dept = x.AcDept,
            }).SingleOrDefault();

            return response;
        }

        /// <summary>
        /// Starts the approval workflow for an order when its document type's classification has a
        /// workflow id. Leader and worker codes are turned into system user ids, as strings, for
        /// the workflow request.
        /// </summary>
        [HttpPost("add-request")]
        public async Task<StatusResponse> AddRequest(TravelOrderApprove request)
        {
            // A missing document type or classification id becomes 0 for the classification
            // lookup, which then decides whether a workflow is started.
            var docType = _documentTypeManager.GetDocumentTypeById(request.DocType)?.AnClassificationId;
            var classification = _classificationManager.GetByQid(docType ?? 0);
            if (classification?.AnWorkflowId != null)
            {
                // The workflow call's result is not inspected, so Ok is returned whenever the call
                // completes without throwing.
                var result = await _wfApiTravelOrdersClient.RunWorkflow(UserClaimsHelper.WFApiData(User, _sessionCache),
                    new TravelOrderApproveRequest
                    {
                        WorkflowDefKey = classification.AnWorkflowId.Value,
                        AcKey = request.AcKey,
                        Leader = _sysUserManager.GetUserByWorker(request.SelectedLeader)?.AnUserId.ToString(),
                        Worker = _sysUserManager.GetUserByWorker(request.SelectedWorker)?.AnUserId.ToString(),
                        DocumentType = request.DocType,
                        Comment = request.Comment
                    });

                return StatusResponse.Ok();
            }

            return StatusResponse.NotOk();
        }

        /// <summary>
        /// Stores a new order of distance rows, then rebuilds the km counters so each row starts
        /// where the previous one ended. Any exception is logged and reported as NotOk.
        /// </summary>
        [HttpPost("save-renumbered-positions")]
        public StatusResponse SaveRenumberedPositions(TravelOrderRenumberRequest request)
        {
            try
            {
                // The starting counter is read from the first row before renumbering, so it comes
                // from whichever row was first in the old order. With no rows it is 0.
                var firstPosition = _distanceManager.Get(request.Key).FirstOrDefault();
                var tempCounter = firstPosition?.anKMCounterBefore ?? 0;

                // When renumbering fails, NotOk is returned and no counter is touched.
                var success = RenumberPositions(request);
                if (success)
                {
                    var positions = _tHrTrvlItemManager.Get(request.Key);
                    if (positions != null && positions.Any())
                    {
                        // The counters are cumulative. A start of 1000 with rows of 20 and 35 km
                        // gives 1000 to 1020 for the first row and 1020 to 1055 for the second. A
                        // null distance counts as 0.
                        foreach (var position in positions)
                        {
                            position.AnKmcounterBefore = tempCounter;
                            tempCounter += position.AnKm ?? 0;
                            position.AnKmcounterAfter = tempCounter;
                        }

                        // The counter changes are made on the tracked rows, so one Save commits
                        // all of them at once.
                        _unitOfWork.Save();
                    }

                    return StatusResponse.Ok();
                }

                return StatusResponse.NotOk();
            }
            catch (Exception ex)
            {
                LogError("SaveRenumberedPositions", ex.Message);
                return StatusResponse.NotOk();
            }
        }

        /// <summary>
        /// Renumbers in two passes: first from a start value one above the highest old position,
        /// then from 1 using the mapping the first pass returned. With old positions 1, 2 and 3 the
        /// first pass starts at 4. The intermediate numbers lie above every old position, so they
        /// do not clash with positions still in use.
        /// </summary>
        private bool RenumberPositions(TravelOrderRenumberRequest request)
        {
            try
            {
                // Max throws on an empty list. The catch below turns that into a logged false.
                int maxOldPosition = request.RenumberedItems.Max(item => item.OldPosition) + 1;

                var tempRenumbered = _distanceManager.RenumberPositions(request.Key, request.RenumberedItems, maxOldPosition);
                // The second pass works from the first pass's returned items, not from the
                // request, because the rows now sit at the temporary positions.
                _distanceManager.RenumberPositions(request.Key, tempRenumbered, 1);

                return true;
            }
            catch (Exception ex)
            {
                LogError("RenumberPositions", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the header key onto every distance, daily allowance, expense and attachment of a
        /// new order. Null collections are skipped.
        /// </summary>
        private void SetAcKey(string acKey, TravelOrderAllData travelOrder)
        {
            if (travelOrder.Distances != null)
            {
                foreach (var distance in travelOrder.Distances)
                {
                    distance.AcKey = acKey;
                }
            }
            if (travelOrder.DailyAllows != null)
            {
                foreach (var dailyAllow in travelOrder.DailyAllows)
                {
                    dailyAllow.AcKey = acKey;
                }
            }
            if (travelOrder.Expenses != null)
            {
                foreach (var expense in travelOrder.Expenses)
                {
                    expense.AcKey = acKey;
                }
            }
            if (travelOrder.Attachments != null)
            {
                foreach (var attachment in travelOrder.Attachments)
                {
                    attachment.AcKey = acKey;
                }
            }
        }

        /// <summary>
        /// Builds the default header for a new order of the given document type and worker. Job,
        /// department, vehicle, name and the first not-yet-verified status come from the worker's
        /// records, and the date is the current local time.
        /// </summary>
        private TravelOrder GetHeaderDefault(string docType, string worker)
        {
            var documentType = _documentTypeManager.GetDocumentTypeById(docType);
            var person = _thrPrsnManager.GetById(worker).FirstOrDefault();
            // A person record with an empty worker code is treated as not found, so the name, car
            // and vehicle fields below fall back to their null-handling branches.
            if (string.IsNullOrEmpty(person?.AcWorker))
            {
                person = null;
            }

            // The first job the manager returns supplies the job id, name and department.
            var job = _workerJobManager.GetWorkerJobs(worker).FirstOrDefault();
            var statusFirstNotVerified = _docTypeStatusManager.GetFirstNotVerified(docType);
            var vehicle = _vehicleManager.GetVehicleByCarReg(person?.AcCarRegNo);

            // Concatenation turns missing values into text. A missing person gives a
            // WorkerFullName of " ", and a missing status gives a VerifyStatusName of " - ". A
            // found status reads like "Name - Code".
            var response = new TravelOrder
            {
                DocumentType = docType,
                ShowDocType = documentType?.AcName,
                JobId = job?.anQId,
                Job = job?.acJob,
                Dept = job?.acDept,
                Vehicle = person?.AcCarRegNo,
                VehicleDisplay = string.Format("{0}{1}", vehicle?.CarRegNo, string.IsNullOrEmpty(vehicle?.Name) ? string.Empty : ", " + vehicle.Name),
                Worker = worker,
                WorkerFullName = person?.AcName + " " + person?.AcSurname,
                Date = DateTime.Now,
                VerifyStatus = statusFirstNotVerified?.AcStatus,
                VerifyStatusName = statusFirstNotVerified?.AcName + " - " + statusFirstNotVerified?.AcStatus,
                GoogleApiKey = _travelOrderManager.GetGoogleApiKey(),
                Employees = new List<EmployeeFilterData>(),
                Leaders = new List<EmployeeFilterData>(),
                CarRegNo = person?.AcCarRegNo
            };

            return response;
        }
        /// <summary>
        /// Returns a throw-away header holding only the display fields: document type name and
        /// code, job, worker full name and legislation. GetAllHeaderData copies these back onto the
        /// real header.
        /// </summary>
        private TravelOrder GetHeaderDisplay(TravelOrder travelOrder)
        {
            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.DocumentType);
            var person = _thrPrsnManager.GetById(travelOrder.Worker).FirstOrDefault();

            // DocumentType is taken from the looked-up type, so it becomes null when the type no
            // longer exists.
            var response = new TravelOrder
            {
                ShowDocType = documentType?.AcName,
                DocumentType = documentType?.AcDocType,
                JobId = travelOrder?.JobId,
                Job = travelOrder?.Job,
                WorkerFullName = person?.AcName + " " + person?.AcSurname,
                WorkerLegislation = person?.AcLocalization
            };

            return response;
        }

        /// <summary>
        /// Marks a header as workflow-driven when its classification has a workflow id, and then
        /// loads the employee dropdown for the document type and the leaders for the header's
        /// worker. Without a workflow the header is returned unchanged.
        /// </summary>
        private TravelOrder SetIsWFClassification(TravelOrder header)
        {
            var classification = _classificationManager.GetById(header.ClassificationId);
            if (classification != null)
            {
                if (classification.AnWorkflowId != null)
                {
                    header.IsWFClassification = true;
                    string workedCode = getCurrentUserWorkerCode();

                    // The employee list depends on the order's document type, so it matches the
                    // workers that type allows.
                    header.Employees = GetEmployeesDropdownData(header.DocumentType, workedCode);
                    var vhrPrsn = GetLeadersFromLastActiveJob(header.Worker);
                    // The first leader after sorting by name is preselected. Leaders stay as the
                    // empty list from GetAllHeaderData when none are found.
                    header.SelectedLeader = vhrPrsn?.Select(x => x.WorkerName).FirstOrDefault();
                    if (vhrPrsn != null && vhrPrsn.Any())
                    {
                        header.Leaders = vhrPrsn;
                    }
                }
            }

            return header;
        }

        /// <summary>
        /// Loads distance rows with a readable address and the list of travel purposes. A positive
        /// ordinal number loads that single row, and zero or below loads every row of the order.
        /// </summary>
        private List<TravelOrderDistance> GetDistancesWithAddress(string acKey, VPaSetDocType docType, int ordinalNumber = 0)
        {
            var distances = new List<TravelOrderDistance>();

            if (ordinalNumber > 0)
            {
                var distanceModel = _mapper.Map<TravelOrderDistance>(_distanceManager.Get(acKey, ordinalNumber));
                distances.Add(distanceModel);
            }
            else
            {
                distances = _mapper.Map<List<TravelOrderDistance>>(_distanceManager.Get(acKey).ToList());
            }
            // The note list is loaded once and the same list object is placed on every distance.
            var travelNotes = GetTravelNotesInternal(docType);

            foreach (var distance in distances)
            {
                // The Node value is looked up as a subject. When it exists, the address text comes
                // from the subject record, and otherwise from the text stored on the distance row.
                var subject = _subjectManager.GetById(distance.Node);

                if (subject != null)
                {
                    // Builds "Subject, Address, Post City, Country" and drops missing parts
                    // together with their separator. For example "Acme" with post "1000" and city
                    // "Town" but no address or country gives "Acme, 1000 Town".
                    distance.DisplayNode = string.Format(
                        "{0}{1}{2}{3}{4}",
                        subject.AcSubject,
                        !string.IsNullOrEmpty(subject.AcAddress) ? ", " + subject.AcAddress : string.Empty,
                        !string.IsNullOrEmpty(subject.AcPost) ? ", " + subject.AcPost : string.Empty,
                        !string.IsNullOrEmpty(subject.AcCity) ? " " + subject.AcCity : string.Empty,
                        !string.IsNullOrEmpty(subject.AcCountry) ? ", " + subject.AcCountry : string.Empty);
                }
                else
                {
                    // The fallback has no street address and uses the row's own subject, post,
                    // city and country in the same pattern.
                    distance.DisplayNode = string.Format(
                        "{0}{1}{2}{3}",
                        distance.acSubject,
                        !string.IsNullOrEmpty(distance.Post) ? ", " + distance.Post : string.Empty,
                        !string.IsNullOrEmpty(distance.City) ? " " + distance.City : string.Empty,
                        !string.IsNullOrEmpty(distance.Country) ? ", " + distance.Country : string.Empty);

                    // Node is replaced by the subject text, so rows that do not match a subject
                    // carry the name itself as their node.
                    distance.Node = distance.acSubject;
                }
                // When the notes list is empty, a new empty list is assigned instead of the shared
                // one.
                if (travelNotes.Any())
                {
                    distance.TravelPurposes = travelNotes;
                }
                else
                {
                    distance.TravelPurposes = new List<TravelOrderNote>();
                }
            }
            return distances;
        }

        /// <summary>
        /// Returns one distance row with its address text and purposes, or null when the ordinal
        /// number matches nothing. Throws when the order key does not exist, because the header is
        /// used before any null check.
        /// </summary>
        [HttpGet("getDistanceWithAddress/{acKey}/{ordinalNumber}")]
        public ActionResult<TravelOrderDistance> GetDistanceWithAddress(string acKey, int ordinalNumber)
        {
            var travelOrderHeader = _travelOrderManager.Get(acKey);
            var docType = _documentTypeManager.GetDocumentTypeById(travelOrderHeader.AcDocType);
            var distances = GetDistancesWithAddress(acKey, docType, ordinalNumber);
            return distances.FirstOrDefault();
        }

        /// <summary>
        /// Returns the order's daily allowances plus expenses rounded to two decimals. The ordinal
        /// number does not affect the result.
        /// </summary>
        [HttpGet("getDistanceExpensesTotal/{acKey}/{ordinalNumber}")]
        public decimal GetDistanceExpensesTotal(string acKey, int ordinalNumber)
        {
            var totalsForPrimaryCurrency = _travelOrderTotalsManager.Get(acKey);

            // If either amount or the whole totals row is missing, the sum is null and becomes 0.
            // Math.Round on a decimal rounds halves to even, so 12.345 plus 7.5 gives 19.84.
            decimal? total = totalsForPrimaryCurrency?.AnDailyAllow + totalsForPrimaryCurrency?.AnExpenses;
            total = Math.Round(total ?? 0, 2);

            return total.Value;
        }

        /// <summary>
        /// Returns the key of another order using the same car in the given time range, or an empty
        /// string when there is no registration or no clash.
        /// </summary>
        private string CheckIfVehicleInUse(string acKey, string carRegNo, DateTime? dateStart, DateTime? dateEnd)
        {
            if (!string.IsNullOrEmpty(carRegNo))
            {
                VehicleInUse inUse = _travelOrderManager.CheckIfVehicleInUse(acKey, carRegNo, dateStart, dateEnd);

                if (inUse != null)
                {
                    return inUse.AcKey;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Produces a travel order report as a PDF. The request's filters are written into a form
        /// template, the template is saved as a temporary user template under a new GUID, the
        /// printing service is called with that GUID, and the template is removed afterwards.
        /// Exceptions are logged and give null.
        /// </summary>
        [HttpPost]
        [Route("Print")]
        public async Task<PrintingErrorResponse> Print(TravelOrdersPrintRequest data)
        {
            try
            {
                var template = new TravelOrdersTemplate();

                // The report name is the print type with the "RPT_" prefix, while the printing
                // request below uses the bare print type as its key.
                template.fVrsta.GetReport = "RPT_" + data.PrintType;
                template.fKljuc.Text = data.KeyFrom != null ? data.KeyFrom : string.Empty;
                template.fKljucDo.Text = data.KeyTo != null ? data.KeyTo : string.Empty;
                // Every date filter is formatted as "dd. MM. yyyy", for example "05. 03. 2024",
                // and an absent date is written as "0".
                template.fDatumOD.EditValue = data.DateFrom.HasValue ? data.DateFrom.Value.ToString("dd. MM. yyyy") : "0";
                template.fDatumDO.EditValue = data.DateTo.HasValue ? data.DateTo.Value.ToString("dd. MM. yyyy") : "0";
                template.fDateCalcOd.EditValue = data.DateCalcFrom.HasValue ? data.DateCalcFrom.Value.ToString("dd. MM. yyyy") : "0";
                template.fDateCalcDo.EditValue = data.DateCalcTo.HasValue ? data.DateCalcTo.Value.ToString("dd. MM. yyyy") : "0";
                template.fTipStroska.Text = data.ExpenseType != null ? data.ExpenseType : string.Empty;
                template.fDelavec.Text = data.Workers != null ? data.Workers : string.Empty;
                template.fREGSTEVAVTO.Text = data.CarRegNo != null ? data.CarRegNo : string.Empty;
                template.fStatus.Text = data.Status != null ? data.Status : string.Empty;
                template.fZaValuto.Text = data.ForCurrency != null ? data.ForCurrency : string.Empty;
                template.fVValuti.Text = data.ToCurrency != null ? data.ToCurrency : string.Empty;
                template.fDnevnica.Text = data.DailyAllow != null ? data.DailyAllow : string.Empty;
                template.fDrzava.Text = data.Country != null ? data.Country : string.Empty;
                template.fStrN.Text = data.CostCarrier != null ? data.CostCarrier : string.Empty;
                template.fOddelek.Text = data.Department != null ? data.Department : string.Empty;
                // Tolerance defaults to "0", and the three item-index fields below default to
                // "-1", when the client leaves them out.
                template.fToleranca.Value = data.Tolerance != null ? data.Tolerance : "0";
                template.fPosta.Text = data.Place != null ? data.Place : string.Empty;
                template.fSubjekt.Text = data.TripTo != null ? data.TripTo : string.Empty;
                template.fTypeIRek.ItemIndex = data.IREK != null ? data.IREK : "-1";
                template.fanType.ItemIndex = data.Type != null ? data.Type : "-1";
                template.bCostRek.ItemIndex = data.Costs != null ? data.Costs : "-1";
                template.fDatumOdhodaOD.EditValue = data.DeparturesFrom.HasValue ? data.DeparturesFrom.Value.ToString("dd. MM. yyyy") : "0";
                template.fDatumOdhodaDO.EditValue = data.DeparturesTo.HasValue ? data.DeparturesTo.Value.ToString("dd. MM. yyyy") : "0";
                template.fDatumPrihodaOD.EditValue = data.ArrivalsFrom.HasValue ? data.ArrivalsFrom.Value.ToString("dd. MM. yyyy") : "0";
                template.fDatumPrihodaDO.EditValue = data.ArrivalsTo.HasValue ? data.ArrivalsTo.Value.ToString("dd. MM. yyyy") : "0";
                template.fDatumIzplacilaOD.EditValue = data.PayoutsFrom.HasValue ? data.PayoutsFrom.Value.ToString("dd. MM. yyyy") : "0";
                template.fDatumIzplacilaDO.EditValue = data.PayoutsTo.HasValue ? data.PayoutsTo.Value.ToString("dd. MM. yyyy") : "0";
                template.fDatumStroskaOD.EditValue = data.CostsFrom.HasValue ? data.CostsFrom.Value.ToString("dd. MM. yyyy") : "0";
                template.fDatumStroskaDO.EditValue = data.CostsTo.HasValue ? data.CostsTo.Value.ToString("dd. MM. yyyy") : "0";
                template.fadDatePayTo.EditValue = data.PaymentDateTo.HasValue ? data.PaymentDateTo.Value.ToString("dd. MM. yyyy") : "0";
                // Each tri-state checkbox maps empty to Checked -1 and State 2, "T" to Checked -1
                // and State 1, and anything else to Checked 0 and State 0.
                template.dbcbOdobreno.Checked = string.IsNullOrEmpty(data.Approved) ? -1 : data.Approved == "T" ? -1 : 0;
                template.dbcbOdobreno.State = string.IsNullOrEmpty(data.Approved) ? 2 : data.Approved == "T" ? 1 : 0;
                template.dbcbPotrjeno.Checked = string.IsNullOrEmpty(data.Confirmed) ? -1 : data.Confirmed == "T" ? -1 : 0;
                template.dbcbPotrjeno.State = string.IsNullOrEmpty(data.Confirmed) ? 2 : data.Confirmed == "T" ? 1 : 0;
                template.dbcbSluzbeno.Checked = string.IsNullOrEmpty(data.CompanyVehicles) ? -1 : data.CompanyVehicles == "T" ? -1 : 0;
                template.dbcbSluzbeno.State = string.IsNullOrEmpty(data.CompanyVehicles) ? 2 : data.CompanyVehicles == "T" ? 1 : 0;
                template.dbcbSeNeIzplacuje.Checked = string.IsNullOrEmpty(data.NotForPayout) ? -1 : data.NotForPayout == "T" ? -1 : 0;
                template.dbcbSeNeIzplacuje.State = string.IsNullOrEmpty(data.NotForPayout) ? 2 : data.NotForPayout == "T" ? 1 : 0;
                // Without an explicit selection, the report is limited to every travel order
                // document type, joined with semicolons.
                template.fPoslDog.GetWhereComa = string.IsNullOrEmpty(data.DocumentTypes) ? GetDocumentTypesForPrinting() : data.DocumentTypes;
                // ReturnReport is a plain boolean, so it only uses the checked state 1 and
                // unchecked state 0, never the neutral state.
                template.cbRetNote.Checked = data.ReturnReport ? -1 : 0;
                template.cbRetNote.State = data.ReturnReport ? 1 : 0;

                // The template is stored as XML in AcValue, and the GUID becomes both its name and
                // the log id of the print request.
                var templateXml = Helpers.XmlHelper.SerializeToXml(template);
                var templateGuid = Guid.NewGuid().ToString();

                var createTemplateModel = new TPaUserTemplate()
                {
                    AcFormName = "PotNalIzpisKriterij",
                    AcName = templateGuid,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "T",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = templateXml
                };

                // The PDF embedded-fonts parameter is set for the current user before printing.
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
                // The template has to be committed before the printing service is called, because
                // the request only names it by GUID.
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                // The form class and the template's form name must match, so the service finds the
                // template saved above for this form.
                PrintingRequest request = new PrintingRequest
                {
                    FormClassName = "TPotNalIzpisKriterij",
                    ReportKey = data.PrintType,
                    ExportExt = ".pdf",
                    FormTemplateName = templateGuid,
                    logGUID = templateGuid
                };

                // The start time feeds the elapsed seconds written to the second log entry.
                var startTime = DateTime.Now;

                // The request is logged before the call and the outcome after it, with the error
                // text when the result has one.
                _logger.Log(new LogModelOut
                {
                    UserName = UserClaimsHelper.Username(User),
                    Domain = UserClaimsHelper.Domain(User),
                    Action = "Print Travel orders request (PAAS)",
                    Area = 0,
                    Message = "",
                    Status = 1,
                    LogLevel = 1,
                    Request = JsonConvert.SerializeObject(request)
                });

                var result = await _wFApiPrintingClient.GetPrint(UserClaimsHelper.WFApiData(User, _sessionCache), request);

                _logger.Log(new LogModelOut
                {
                    UserName = UserClaimsHelper.Username(User),
                    Domain = UserClaimsHelper.Domain(User),
                    Action = "Print Travel orders request (PAAS)",
                    Area = 0,
                    Message = string.IsNullOrEmpty(result.Error) ? "Received OK response" : "Error: " + result.Error,
                    Status = 1,
                    LogLevel = 1,
                    Request = JsonConvert.SerializeObject(new { seconds = DateTime.Now - startTime, date = DateTime.Now })
                });

                // Removing and saving again deletes the temporary template once the report is
                // returned.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Print",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                // Any failure in building, saving or printing gives a null result, with the
                // exception message and the request data in the error log.
                return null;
            }
        }

        /// <summary>
        /// Gathers the list filter options: authorised employees, departments, vehicles, travel
        /// order document types and their statuses.
        /// </summary>
        [HttpGet("filter-dropdown-data")]
        public ActionResult<TravelOrdersFilterData> GetFilterDropdownData()
        {
            bool onlyLeader = IsTravelOrderOnlyLeader();

            // A worker with neither first name nor surname is shown by worker code. The Active
            // value is passed on so the client can tell inactive workers apart.
            var users = _vhrPrsnManager.GetTrvlAutho().Select(x => new EmployeeFilterData
            {
                WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : string.Format("{0} {1}", x.AcName, x.AcSurname),
                WorkerCode = x.AcWorker,
                Active = x.AcActive
            }).ToList();

            var departments = _departmentManager.GetFilterDropdownData().ToList();
            var vehicles = _vehicleManager.GetFilterDropdownData().ToList();

            // Document types are shown as "view code - name", and the statuses are loaded for
            // exactly these types.
            var docTypes = _documentTypeManager.GetTravelOrdersDocumentTypes().Select(q => new DocTypeFilterData
            {
                DocType = q.AcDocType,
                DocName = q.AcDocTypeView + " - " + q.AcName,
            }).ToList();


            var statuses = _docTypeStatusManager.GetStatuses(docTypes);

            var response = new TravelOrdersFilterData
            {
                DocTypes = docTypes,
                Employees = users,
                Departments = departments,
                Statuses = statuses,
                Vehicles = vehicles
            };

            return response;
        }

        /// <summary>
        /// Gives the print filter the distinct expense type names across all expense types.
        /// </summary>
        [HttpGet("print-filter-data")]
        public ActionResult<TravelOrdersPrintFilterData> GetTravelOrdersPrintData()
        {
            var result = new TravelOrdersPrintFilterData();
            result.ExpenseTypes = _travelOrderExpenseTypeManager.GetAll().Select(x => x.AcName).Distinct().ToList();
            return result;
        }

        /// <summary>
        /// Finds the key of the previous order of the same document type and worker. The last
        /// argument true asks for the previous one, and GetNextKey passes false.
        /// </summary>
        private string GetPrevKey(string acKey, string docType, string worker)
        {
            var hasGranules = HasTravelOrderGranulo();

            var result = _travelOrderManager.GetNeighbour(acKey, docType, worker, hasGranules, true);
            return result;
        }
        private string GetNextKey(string acKey, string docType, string worker)
        {
            var hasGranules = HasTravelOrderGranulo();

            var result = _travelOrderManager.GetNeighbour(acKey, docType, worker, hasGranules, false);
            return result;
        }

        /// <summary>
        /// True when the current user holds the granule coded "GR_TO". Granules without navigation
        /// data are ignored.
        /// </summary>
        private bool HasTravelOrderGranulo()
        {
            var userId = UserClaimsHelper.Id(User);

            return _granulesManger.GetById(userId).Where(g => g.SetGranulesNavigation != null && g.SetGranulesNavigation.AcGranule == "GR_TO").FirstOrDefault() != null;
        }

        /// <summary>
        /// True only when the user cannot select the "DENARPOTNAL" function, either missing or
        /// without CanSelect, and can select "DENARPNSS". A user with both keeps full access.
        /// </summary>
        private bool HasPermissionForOwnData()
        {
            var authorizations = _authorizationManager.GetClaims(UserClaimsHelper.Id(User), "DefaultPermissions");
            var seeAllDataHere = authorizations.Where(s => s.Function == "DENARPOTNAL").FirstOrDefault();
            var seeOnlyYourDataHere = authorizations.Where(s => s.Function == "DENARPNSS").FirstOrDefault();
            bool setData = (seeAllDataHere == default || !seeAllDataHere.CanSelect) && seeOnlyYourDataHere != default && seeOnlyYourDataHere.CanSelect;
            return setData;
        }

        /// <summary>
        /// Reads the user's "only leader" setting for travel orders. A user with no settings row
        /// gets false.
        /// </summary>
        private bool IsTravelOrderOnlyLeader()
        {
            var tPaUserPrsnSetting = _tPaUserPrsnSettingManager.Get(UserClaimsHelper.Id(User));
            var userTravelOrderSetting = tPaUserPrsnSetting != null ? tPaUserPrsnSetting.TravelOrderOnlyLeader : false;
            return userTravelOrderSetting;
        }

        /// <summary>
        /// Maps the logged-in user to a worker code. It returns null when the user has no linked
        /// person, and callers compare or filter with that null as it is.
        /// </summary>
        private string getCurrentUserWorkerCode()
        {
            var thrPrsn = _thrPrsnManager.GetWorkerByUserId(UserClaimsHelper.Id(User));
            string workedCode = thrPrsn?.AcWorker;
            return workedCode;
        }

        /// <summary>
        /// Builds the employee dropdown for a document type from the workers that type allows. Only
        /// workers with AcActive "T" are kept, sorted by display name.
        /// </summary>
        private IEnumerable<EmployeeFilterData> GetEmployeesDropdownData(string docType, string worker)
        {
            var users = _vhrPrsnManager.GetTrvlAllWorkers(docType).ToList();

            var returnList =
                (from u in users
                 where u.AcActive == "T"
                 select new EmployeeFilterData
                 {
                     WorkerName = string.IsNullOrEmpty(u.AcName) && string.IsNullOrEmpty(u.AcSurname) ? u.AcWorker : string.Format("{0} {1}", u.AcName, u.AcSurname),
                     WorkerCode = u.AcWorker,
                     Active = u.AcActive
                 })
                .OrderBy(s => s.WorkerName)
                .ToList();

            return returnList;
        }

        /// <summary>
        /// Lists the leaders of the worker's group as returned by the manager. Both name and code
        /// are the leader's worker code, sorted alphabetically.
        /// </summary>
        private IEnumerable<EmployeeFilterData> GetLeadersFromLastActiveJob(string worker)
        {
            var thrPrsnWorkerGroups = _vhrPrsnWorkerGroupManager.GetLeadersList(worker);

            var returnList = (from tp in thrPrsnWorkerGroups
                select new EmployeeFilterData()
                {
                    WorkerName = tp.acWorkerDest,
                    WorkerCode = tp.acWorkerDest
                }).OrderBy(s => s.WorkerName).ToList();

            return returnList;
        }

        private void SetXMLNeutralCheckboxValue(XDocument xml, string parameter, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                xml = Helpers.XmlHelper.ChangeXML(xml, parameter, "Checked", "-1");
                xml = Helpers.XmlHelper.ChangeXML(xml, parameter, "State", "2");
            }
            else
            {
                xml = Helpers.XmlHelper.ChangeXML(xml, parameter, "Checked", value == "T" ? "-1" : "0");
                xml = Helpers.XmlHelper.ChangeXML(xml, parameter, "State", value == "T" ? "1" : "0");
            }
        }


        /// <summary>
        /// Returns every travel order document type code joined by semicolons, for example
        /// "PN1;PN2". This is the default document type filter for printing.
        /// </summary>
        private string GetDocumentTypesForPrinting()
        {
            var documentTypes = _documentTypeManager.GetTravelOrdersDocumentTypes().Select(x => x.AcDocType);

            if (documentTypes == null)
            {
                return string.Empty;
            }

            return string.Join(";", documentTypes);
        }

        /// <summary>
        /// Writes an error entry for the current user. Messages longer than 1000 characters are cut
        /// to their first 1000.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });
        }

        private IEnumerable<EmployeeFilterData> GetFilterDataAllEmployees()
        {
            return _thrPrsnManager.GetActiveNoAuth().Select(x => new EmployeeFilterData
            {
                WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : string.Format("{0} {1}", x.AcName, x.AcSurname),
                WorkerCode = x.AcWorker,
            });
        }

        /// <summary>
        /// Gives worker lookup items for a document type and search term, mapped to department,
        /// code, name, surname and job.
        /// </summary>
        [HttpGet("employees-lookupitems")]
        public ActionResult<IEnumerable<EmpLookupItemsResult>> GetWorkersLookupItems(string docType, string searchTerm = "")
        {
            var model = _vhrPrsnManager.GetTrvlWorkersLookupItems(docType, searchTerm)
                                                    .Select(x => new EmpLookupItemsResult()
                                                    {
                                                        AcDept = x.AcDept,
                                                        AcWorker = x.AcWorker,
                                                        AcSurname = x.AcSurname,
                                                        AcName = x.AcName,
                                                        AcJob = x.AcJob
                                                    })
                                                    .ToList();

            return model;
        }

        /// <summary>
        /// Gives all workers through the employee manager.
        /// </summary>
        [HttpGet("workers")]
        public ActionResult<IEnumerable<WorkerResponse>> GetWorkes()
        {
            return ListResult<WorkerResponse>(_employeeManager.GetWorkers());
        }

        /// <summary>
        /// Gives all departments.
        /// </summary>
        [HttpGet("departments")]
        public ActionResult<IEnumerable<PaDepartment>> GetDepartments()
        {
            return ListResult<PaDepartment>(_departmentManager.Get());
        }

        /// <summary>
        /// Gives at most ten distinct departments matching the search and filter. Anonymous types
        /// compare by value, so Distinct removes repeated department codes.
        /// </summary>
        [HttpGet("departments-lookupitems")]
        public ActionResult<object> GetDepartmentsLookupItems(string searchTerm, string filterBy)
        {
            var model = _workerJobManager.GetWorkerDepartmentsLookupItems(searchTerm, filterBy).Select(x => new
                                         {
                                             Key = x.acDept,
                                             Value = x.acDept
                                         })
                                         .Distinct()
                                         .Take(10)
                                         .ToList();

            return model;
        }

        /// <summary>
        /// Gives subjects filtered by the manager's search.
        /// </summary>
        [HttpGet("subjects")]
        public ActionResult<IEnumerable<SubjectShortResponse>> GetSubjects(string search)
        {
            return ListResult<SubjectShortResponse>(_subjectManager.GetFiltered(search));
        }

        /// <summary>
        /// Narrows the manager's filtered subjects to those whose name starts with the search term,
        /// ignoring case, then sorts by name and keeps the first ten. An empty term keeps
        /// everything the manager returned.
        /// </summary>
        [HttpGet("subjects-lookupitems")]
        public ActionResult<object> GetSubjectsLookupItems(string searchTerm)
        {
            var model = _subjectManager.GetFiltered(searchTerm)
                                         .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcSubject.ToLower().StartsWith(searchTerm.ToLower()))
                                         .Select(x => new
                                         {
                                             Key = x.AcSubject,
                                             Value = x.AcSubject 
                                         })
                                         .OrderBy(x => x.Value)
                                         .Take(10)
                                         .ToList();

            return model;
        }

        /// <summary>
        /// Gives system users matching the search as possible approvers.
        /// </summary>
        [HttpGet("approvers")]
        public ActionResult<IEnumerable<PaSysUser>> GetApprovers(string search)
        {
            return ListResult<PaSysUser>(_sysUserManager.GetUsers(search));
        }

        /// <summary>
        /// Gives approver lookup pairs of user id and worker code. The route makes the search term
        /// optional, and it defaults to empty.
        /// </summary>
        [HttpGet("approvers-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<ApproversLookupItems>> GetApproversLookupItems(string searchTerm = "")
        {
            var result = _sysUserManager.GetUsers(searchTerm)
                                        .Select(x => new ApproversLookupItems
                                        {
                                            UserId = x.AnUserId,
                                            Worker = x.AcWorker
                                        })
                                        .ToList();

            return result ;
        }

        /// <summary>
        /// Gives travel order keys for a select list, with the stored key as value and the display
        /// key as text.
        /// </summary>
        [HttpGet("keys-lookup-items/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetTravelOrderKeysLookupItems(string searchTerm = "")
        {
            var model = _travelOrderManager.GetAcKeysDropdownData(searchTerm)
                                                    .Select(x => new Select2Response
                                                    {
                                                        Key = x.AcKey,
                                                        Value = x.AcKeyView
                                                    })
                                                    .ToList();

            return model;
        }

        /// <summary>
        /// Gives the statuses of a document type with their flags and accounts. A non-empty search
        /// keeps statuses whose name starts with it, ignoring case.
        /// </summary>
        [HttpGet("statuses-lookupitems/{docType}/{searchTerm?}")]
        public ActionResult<IEnumerable<StatusLookupItems>> GetStatusesLookupItemsByDocType(string docType, string searchTerm = "")
        {
            var model = _docTypeStatusManager.Get(docType)
                                         .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().StartsWith(searchTerm.ToLower()))
                                         .Select(x => new StatusLookupItems
                                         {
                                             DocType = x.AcDocType,
                                             Status = x.AcStatus,
                                             Name = x.AcName,
                                             FreeStock = x.AcFreeStock,
                                             LimitControl = x.AcLimitControl,
                                             IsIssueAllowdOpenBills = x.AcIsIssueAllowdOpenBills,
                                             Finished = x.AcFinished,
                                             Qid = x.AnQid,
                                             AcctDebit = x.AcAcctDebit,
                                             AcctCredit = x.AcAcctCredit,
                                             Verified = x.AcVerified
                                         })
                                         .ToList();

            return model;
        }

        /// <summary>
        /// Gives every job of the given worker.
        /// </summary>
        [HttpGet("worker-jobs")]
        public ActionResult<IEnumerable<WorkerJobResponse>> GetWorkerJobs(string worker)
        {
            return ListResult<WorkerJobResponse>(_workerJobManager.GetWorkerJobs(worker));
        }

        /// <summary>
        /// Gives up to ten active job names matching the search and filter.
        /// </summary>
        [HttpGet("workers-active-jobs")]
        public ActionResult<IEnumerable<JobLookupItemsResult>> GetWorkerActiveJobs(string searchTerm, string filterBy)
        {
            var model = _thrPrsnJobManager.GetWorkerActiveJobs(searchTerm, filterBy)
                                          .Select(x => new JobLookupItemsResult
                                          {
                                              Job = x.acJob
                                          })
                                          .Distinct()
                                          .Take(10)
                                          .ToList();

            return model;
        }

        /// <summary>
        /// Gives the travel purpose notes for an order as select items: the full note is the key,
        /// and the text is the name plus the note cut to 20 characters. Throws when the order key
        /// does not exist.
        /// </summary>
        [HttpGet("notes")]
        public IEnumerable<Select2Response> GetTravelNotes(string acKey, string searchTerm = "")
        {
            var travelOrderHeader = _travelOrderManager.Get(acKey);
            var documentType = _documentTypeManager.GetDocumentTypeById(travelOrderHeader.AcDocType);

            // For a note named "Meeting" with a 30-character text, the label is "Meeting | "
            // followed by the first 20 characters and "...".
            var model = GetTravelNotesInternal(documentType, searchTerm).Select(s => new Select2Response
            {
                Key = s.Note,
                Value = s.Name + " | " + TruncateWithEllipsis(s.Note, 20)
            });

            return model;
        }

        /// <summary>
        /// Cuts text longer than maxLength to that length and adds "...". Null, empty or short text
        /// is returned unchanged.
        /// </summary>
        private string TruncateWithEllipsis(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text) || text.Length <= maxLength)
                return text;

            return text.Substring(0, maxLength) + "...";
        }

        /// <summary>
        /// Document types whose print option is not "T" get no notes. A null document type passes
        /// the check, so it gets every note matching the search.
        /// </summary>
        private List<TravelOrderNote> GetTravelNotesInternal(VPaSetDocType documentType, string searchTerm = "")
        {
            if (documentType != null && documentType.AcPrintOpt != "T")
            {
                return new List<TravelOrderNote>();
            }

            // ProjectTo applies the mapping to the manager's query, so only the mapped columns are
            // requested before the list is built.
            var result = _mapper.ProjectTo<TravelOrderNote>(_travelOrderNotesManager.Get(searchTerm)).ToList();
            return result;
        }

        /// <summary>
        /// Gives the other cost items for the order's report, straight from the manager.
        /// </summary>
        [HttpGet("report-costs/{acKey}")]
        public IEnumerable<TravelOrderOtherCostItemValue> GetReportCosts(string acKey)
        {
            IEnumerable<TravelOrderOtherCostItemValue> result = _travelOrderManager.GetReportCosts(acKey);

            return result;
        }

        /// <summary>
        /// Gives the daily allowance cost rows for the order, straight from the manager.
        /// </summary>
        [HttpGet("daily-allow-cost/{acKey}")]
        public IEnumerable<TravelOrderCostDailyAllow> GetCostDailyAllow(string acKey)
        {
            IEnumerable<TravelOrderCostDailyAllow> result = _dailyAllowManager.GetCostDailyAllow(acKey);

            return result;
        }
    }
}
