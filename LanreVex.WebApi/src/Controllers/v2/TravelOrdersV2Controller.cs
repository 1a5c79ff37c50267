/*
 * Serves the version-2 HTTP API for travel orders: reading an order's header, legs, totals and
 * permissions; creating, updating, copying and deleting orders; uploading attachments; filling
 * lookup lists; and transferring orders. Most actions load the order through the travel-order
 * manager and check access with CanRead, CanUpdate or CanDelete, which all go through
 * HasDocTypeAuth. They then assemble a response from several managers. Headers are enriched by
 * GetAllHeaderData and GetHeaderDisplay, and legs by GetDistances or GetDistancesWithAddress,
 * which mark each leg domestic or foreign against the system localization. Failures inside a try
 * block are logged through LogError and answered with status 500 or an empty fallback value,
 * depending on the action.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.TravelOrders;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.Models.WorkHours;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// Every action requires an authenticated caller. Because of ApiController, complex parameters
    /// bind from the request body and invalid models are answered with 400 before the action runs.
    /// All routes sit under api/v2/travel-orders.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/v2/travel-orders")]
    public class TravelOrdersV2Controller : ControllerBase
    {
        /// <summary>
        /// Dependencies resolved by dependency injection. Each is readonly and set once in the
        /// constructor, so actions share them for the lifetime of the controller instance.
        /// </summary>
        private readonly IMapper _mapper;
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly ITravelOrderDistanceManager _distanceManager;
        private readonly ITravelOrderDailyAllowManager _dailyAllowManager;
        private readonly ITravelOrderExpenseManager _expenseManager;
        private readonly ITravelOrderAttachmentManager _attachmentManager;
        private readonly ITravelOrderTotalsManager _travelOrderTotalsManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly ISubjectManager _subjectManager;
        private readonly ISysUserManager _sysUserManager;
        private readonly ITravelOrderNotesManager _travelOrderNotesManager;
        private readonly IVehicleManager _vehicleManager;
        private readonly IThrPrsnJobManager _thrPrsnJobManager;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly ICountryManager _countryManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly IPAASApiDocumentClient _pAASApiDocumentClient;
        private readonly ITmnDocumentManager _documentManager;
        private readonly IGranulesManager _granulesManger;
        private readonly IWorkerJobManager _workerJobManager;
        private readonly IDocTypeStatusManager _docTypeStatusManager;
        private readonly ITPaSysParamManager _sysParamManager;
        private readonly ISessionCache _sessionCache;
        private readonly ITravelOrderDistanceV2Service _travelOrderDistanceV2;
        private readonly ITravelOrderDeleteManager _travelOrderDeleteManager;
        private readonly IClassificationManager _classificationManager;
        private readonly IVhrPrsnWorkerGroupManager _vhrPrsnWorkerGroupManager;
        private readonly IAuthorizationManager _authorizationManager;
        private readonly ILogger<TravelOrdersV2Controller> _logger;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IVHrTrvlAuthoManager _vHrTrvlAuthoManager;
        private readonly IUserAuthV2Service _userAuthService;
        private readonly ITravelOrderExpenseTypeManager _travelOrderExpenseTypeManager;
        private readonly IVhrPrsnV2Manager _vhrPrsnV2Manager;
        private readonly ITravelOrderEditPermissionManager _travelOrderEditPermissionManager;
        private readonly ITravelOrderStatusPermissionManager _travelOrderStatusPermissionManager;
        private readonly ITravelOrderLookupsV2Service _travelOrderLookupsV2Service;
        private readonly ITravelOrderTransferV2Service _travelOrderTransferV2Service;

        /// <summary>
        /// Stores every collaborator supplied by the container without validating it. No other work
        /// happens here, so building the controller touches no data.
        /// </summary>
        public TravelOrdersV2Controller(IMapper mapper,
            ITravelOrderManager travelOrderManager,
            ITravelOrderDistanceManager distanceManager,
            ITravelOrderDailyAllowManager dailyAllowManager,
            ITravelOrderExpenseManager expenseManager,
            ITravelOrderAttachmentManager attachmentManager,
            ITravelOrderTotalsManager travelOrderTotalsManager,
            IDocumentTypeManager documentTypeManager,
            IVpaSysParamManager vpaSysParamManager,
            IvhrPrsnManager vhrPrsnManager,
            ISubjectManager subjectManager,
            ISysUserManager sysUserManager,
            ITravelOrderNotesManager travelOrderNotesManager,
            IVehicleManager vehicleManager,
            IThrPrsnJobManager thrPrsnJobManager,
            ITPaSysParamSysManager tPaSysParamSysManager,
            ICountryManager countryManager,
            IThrPrsnManager thrPrsnManager,
            IPAASApiDocumentClient pAASApiDocumentClient,
            ITmnDocumentManager documentManager,
            IGranulesManager granulesManger,
            IWorkerJobManager workerJobManager,
            IDocTypeStatusManager docTypeStatusManager,
            ITPaSysParamManager sysParamManager,
            ITravelOrderDistanceV2Service travelOrderDistanceV2,
            ITravelOrderDeleteManager travelOrderDeleteManager,
            IClassificationManager classificationManager,
            IVhrPrsnWorkerGroupManager vhrPrsnWorkerGroupManager,
            IVHrTrvlAuthoManager vHrTrvlAuthoManager,
            IAuthorizationManager authorizationManager,
            ILogger<TravelOrdersV2Controller> logger,
            ISessionCache sessionCache,
            IUnitOfWork unitOfWork,
            IUserAuthV2Service userAuthService,
            ITravelOrderExpenseTypeManager travelOrderExpenseTypeManager,
            IVhrPrsnV2Manager vhrPrsnV2Manager,
            ITravelOrderEditPermissionManager travelOrderEditPermissionManager,
            ITravelOrderStatusPermissionManager travelOrderStatusPermissionManager,
            ITravelOrderLookupsV2Service travelOrderLookupsV2Service,
            ITravelOrderTransferV2Service travelOrderTransferV2Service)
        {
            this._mapper = mapper;
            this._travelOrderManager = travelOrderManager;
            this._distanceManager = distanceManager;
            this._dailyAllowManager = dailyAllowManager;
            this._expenseManager = expenseManager;
            this._attachmentManager = attachmentManager;
            this._travelOrderTotalsManager = travelOrderTotalsManager;
            this._documentTypeManager = documentTypeManager;
            this._vpaSysParamManager = vpaSysParamManager;
            this._vhrPrsnManager = vhrPrsnManager;
            this._subjectManager = subjectManager;
            this._sysUserManager = sysUserManager;
            this._travelOrderNotesManager = travelOrderNotesManager;
            this._vehicleManager = vehicleManager;
            this._thrPrsnJobManager = thrPrsnJobManager;
            this._tPaSysParamSysManager = tPaSysParamSysManager;
            this._countryManager = countryManager;
            this._thrPrsnManager = thrPrsnManager;
            this._pAASApiDocumentClient = pAASApiDocumentClient;
            this._documentManager = documentManager;
            this._granulesManger = granulesManger;
            this._workerJobManager = workerJobManager;
            this._docTypeStatusManager = docTypeStatusManager;
            this._sysParamManager = sysParamManager;
            this._travelOrderDistanceV2 = travelOrderDistanceV2;
            this._travelOrderDeleteManager = travelOrderDeleteManager;
            this._classificationManager = classificationManager;
            this._vhrPrsnWorkerGroupManager = vhrPrsnWorkerGroupManager;
            this._vHrTrvlAuthoManager = vHrTrvlAuthoManager;
            this._authorizationManager = authorizationManager;
            this._sessionCache = sessionCache;
            this._logger = logger;
            this._unitOfWork = unitOfWork;
            this._userAuthService = userAuthService;
            this._travelOrderExpenseTypeManager = travelOrderExpenseTypeManager;
            this._vhrPrsnV2Manager = vhrPrsnV2Manager;
            this._travelOrderEditPermissionManager = travelOrderEditPermissionManager;
            this._travelOrderStatusPermissionManager = travelOrderStatusPermissionManager;
            this._travelOrderLookupsV2Service = travelOrderLookupsV2Service;
            this._travelOrderTransferV2Service = travelOrderTransferV2Service;
        }

        #region API Get Methods

        /// <summary>
        /// Returns the order's header for display without odometer figures: StartKm, EndKm and
        /// TotalKm stay at zero, unlike the basic-data endpoint. For classifications bound to a
        /// workflow it also preselects a leader.
        /// </summary>
        [HttpGet("header/{acKey}")]
        public ActionResult<TravelOrderHeaderResponse> GetTravelOrderHeader(string acKey)
        {
            try
            {
                VRwTrvl order = _travelOrderManager.Get(acKey);

                TravelOrder travelOrer = _mapper.Map<TravelOrder>(order);

                // The view row is mapped to the contract model first, and a null mapping result
                // ends the request with 404 before any permission check.
                if (travelOrer == null)
                {
                    return NotFound();
                }

                // Read permission is checked against the order's own document type and worker
                // before the document type row is loaded.
                if (!CanRead(travelOrer.DocumentType, travelOrer.Worker))
                {
                    return Forbid();
                }

                VPaSetDocType documentType = _documentTypeManager.GetDocumentTypeById(travelOrer.DocumentType);

                // A missing document type is answered as forbidden rather than not found.
                if (documentType == null)
                {
                    return Forbid();
                }

                // Worker details are optional. When the worker row is missing, the full name,
                // photo and avatar are left as the mapper produced them.
                VHrPrsnAutho worker = _vhrPrsnManager.GetById(travelOrer.Worker);

                if (worker != null)
                {
                    travelOrer.WorkerFullName = string.Format("{0} {1}", worker.AcName, worker.AcSurname);
                    travelOrer.ProfilePhoto = ImageHelper.GetOptimalSizeImage(worker.AcPicture);
                    travelOrer.Avatar = ImageHelper.GetWorkerLetterAvatar(worker.AcWorker, worker.AcName, worker.AcSurname);
                }

                // Builds the vehicle label from the registration number and appends ", " and the
                // vehicle name only when a name is present. For example, CarRegNo AB123 with
                // Vehicle Van gives "AB123, Van", and with no name gives just "AB123".
                travelOrer.VehicleDisplay = string.Format("{0}{1}", travelOrer?.CarRegNo, string.IsNullOrEmpty(travelOrer?.Vehicle) ? string.Empty : ", " + travelOrer.Vehicle);

                // Classification data applies only when the document type names a classification.
                // A classification with a workflow id flags the order as workflow-driven and
                // preselects the first leader from GetLeadersFromLastActiveJob, which sorts by
                // code. If there are no leaders, null is preselected.
                if (documentType.AnClassificationId.HasValue)
                {
                    travelOrer.ClassificationId = documentType.AnClassificationId.Value;

                    TMnSetClassification classification = _classificationManager.GetById(travelOrer.ClassificationId);

                    if (classification != null)
                    {
                        if (classification.AnWorkflowId.HasValue)
                        {
                            travelOrer.IsWFClassification = true;

                            IEnumerable<EmployeeFilterData> leaders = GetLeadersFromLastActiveJob(travelOrer.Worker);

                            travelOrer.SelectedLeader = leaders?
                                .Select(x => x.WorkerName)
                                .FirstOrDefault();
                        }
                    }
                }

                var header = new TravelOrderHeaderResponse()
                {
                    Header = travelOrer,
                    StartKm = 0,
                    EndKm = 0,
                    TotalKm = 0,
                };

                return Ok(header);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The caller receives a bare 500 with no
                // body.
                LogError("TravelOrdersV2.GetTravelOrderHeader", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Returns the header fully enriched by GetAllHeaderData, together with odometer readings
        /// and the total absence across all legs of the order.
        /// </summary>
        [HttpGet("basic-data/{acKey}")]
        public ActionResult<TravelOrderHeaderResponse> GetTravelOrderBasicData(string acKey)
        {
            try
            {
                VRwTrvl order = _travelOrderManager.Get(acKey);

                TravelOrder travelOrer = _mapper.Map<TravelOrder>(order);

                if (travelOrer == null)
                {
                    return NotFound();
                }

                if (!CanRead(travelOrer.DocumentType, travelOrer.Worker))
                {
                    return Forbid();
                }

                VPaSetDocType documentType = _documentTypeManager.GetDocumentTypeById(travelOrer.DocumentType);

                if (documentType == null)
                {
                    return Forbid();
                }

                // The enriched header replaces the mapped one. GetAllHeaderData needs the non-null
                // documentType that was checked just above.
                travelOrer = GetAllHeaderData(acKey, travelOrer, documentType);

                int startKm = 0;
                int endKm = 0;
                int totalKm = 0;

                // Legs are ordered by their sequence number, so the first and last elements
                // bracket the journey for the odometer readings below.
                var distancesQuery = _distanceManager.Get(acKey).OrderBy(x => x.AnNo);

                if (distancesQuery.Any())
                {
                    VRwTrvlItem first = distancesQuery.First();
                    VRwTrvlItem last = distancesQuery.Last();

                    // Start comes from the first leg's counter before, and end from the last leg's
                    // counter after, each falling back to 0. For example, 12000 before and 12350
                    // after give TotalKm 350. With no legs, all three stay 0.
                    startKm = first.anKMCounterBefore ?? 0;
                    endKm = last.anKMCounterAfter ?? 0;
                    totalKm = endKm - startKm;
                }

                // Absence is the summed duration of all legs, formatted by GetAbsence as days,
                // hours and minutes.
                travelOrer.Abscence = GetAbsence(distancesQuery);

                var header = new TravelOrderHeaderResponse()
                {
                    Header = travelOrer,
                    StartKm = startKm,
                    EndKm = endKm,
                    TotalKm = totalKm,
                };

                return Ok(header);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetTravelOrderBasicData", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Builds a prefilled, unsaved header for a new order. It fills the document type, worker,
        /// job, vehicle, first unverified status, company as start and finish place, and the start
        /// address. docType is optional in the route, and workerCode is bound from the query
        /// string.
        /// </summary>
        [HttpGet("default-data/{docType?}")]
        public ActionResult<TravelOrderHeaderResponse> GetTravelOrderDefaultData(string docType = "", string workerCode = "")
        {
            try
            {
                // Own-data-only callers count as holding the travel-order granule. Their
                // workerCode is then replaced with their own, so any workerCode passed in is
                // ignored for them.
                bool hasPermissionForOwnDataOnly = HasPermissionForOwnDataOnly();
                bool hasTravelOrderGranulo = HasTravelOrderGranulo() || hasPermissionForOwnDataOnly;

                if (hasPermissionForOwnDataOnly)
                {
                    workerCode = _userAuthService.Get().WorkerCode;
                }

                // The IsIdentityWorker result for workerCode is passed to both document-type
                // lookups and also gates the worker override further down.
                bool isIdentityWorker = _userAuthService.IsIdentityWorker(workerCode);

                // Without a docType, the first writable type returned for the "S" argument becomes
                // the candidate. If none exists, docType stays empty and the default-type lookup
                // below decides.
                if (string.IsNullOrEmpty(docType))
                {
                    string firstDocTypeWithPermission = _documentTypeManager.GetDocumentTypesWrite("S", string.Empty, isIdentityWorker)
                        .Select(x => x.AcDocType)
                        .FirstOrDefault();

                    if (firstDocTypeWithPermission != null)
                    {
                        docType = firstDocTypeWithPermission;
                    }
                }

                var doc = _documentTypeManager.GetTravelOrdersDefaultDocumentTypeWrite(docType, isIdentityWorker)
                    .Select(x => new { x.AcDocType, x.AcWorkerTrvl })
                    .FirstOrDefault();

                // When no writable default document type is found, the request is answered with
                // 403.
                if (doc == null)
                {
                    return Forbid();
                }

                // The worker defaults to the document type's AcWorkerTrvl, and the person, job and
                // vehicle lookups that follow all key off that code.
                string currentUserWorkerCode = doc.AcWorkerTrvl;

                VPaSetDocType docTypeData = _documentTypeManager.GetDocumentTypeById(doc.AcDocType);
                THrPrsn hrPrsn = _thrPrsnManager.GetById(currentUserWorkerCode).FirstOrDefault();
                THrPrsnJob hrPrsnJob = _workerJobManager.GetWorkerJobs(currentUserWorkerCode).FirstOrDefault();
                // The initial status is the first not-verified status of the document type.
                // VerifyStatusName reads "name - code", or just " - " when there is no such
                // status.
                TPaSetDocTypeStat firstStatus = _docTypeStatusManager.GetFirstNotVerified(doc.AcDocType);
                Vehicle vehicle = _vehicleManager.GetVehicleByCarReg(hrPrsn?.AcCarRegNo);

                var travelOrder = new TravelOrder()
                {
                    DocumentType = docTypeData?.AcDocType,
                    ShowDocType = docTypeData?.AcName,
                    JobId = hrPrsnJob?.anQId,
                    Job = hrPrsnJob?.acJob,
                    Dept = hrPrsnJob?.acDept,
                    Vehicle = hrPrsn?.AcCarRegNo,
                    VehicleDisplay = $"{vehicle?.CarRegNo}{(string.IsNullOrEmpty(vehicle?.Name) ? string.Empty : $", {vehicle.Name}")}",
                    Worker = currentUserWorkerCode,
                    WorkerFullName = hrPrsn?.AcName + " " + hrPrsn?.AcSurname,
                    Date = DateTime.Now,
                    VerifyStatus = firstStatus?.AcStatus,
                    VerifyStatusName = $"{firstStatus?.AcName} - {firstStatus?.AcStatus}",
                    GoogleApiKey = _travelOrderManager.GetGoogleApiKey(),
                    Employees = new List<EmployeeFilterData>(),
                    Leaders = new List<EmployeeFilterData>(),
                    CarRegNo = hrPrsn?.AcCarRegNo
                };

                // Company settings come from the first system-parameter row. The company id serves
                // as both start and finish place, and its subject record supplies the start
                // address through GetLocation.
                var companySettings = _mapper.ProjectTo<CompanySettings>(_sysParamManager.Get())
                    .FirstOrDefault();

                travelOrder.AcPlaceStart = companySettings.CompanyId;
                travelOrder.AcPlaceFinish = companySettings.CompanyId;

                string startLocationAddress = GetLocation(companySettings.CompanyId);

                // The worker, department and job are replaced only when workerCode passes
                // IsIdentityWorker and the caller holds the granule or is own-data-only. If that
                // lookup returns null, these fields become null too.
                if (isIdentityWorker && hasTravelOrderGranulo)
                {
                    var data = _vhrPrsnManager.GetTrvlAuthoWithJob(workerCode);

                    travelOrder.Worker = data?.Worker;
                    travelOrder.WorkerFullName = data?.WorkerFullName;
                    travelOrder.Dept = data?.Dept;
                    travelOrder.Job = data?.Job;
                    travelOrder.JobId = data?.JobId;
                }

                var header = new TravelOrderHeaderResponse()
                {
                    Header = travelOrder,
                    StartLocationAddress = startLocationAddress,
                    StartKm = 0,
                    EndKm = 0,
                };

                return header;
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetTravelOrderDeafaultData", ex.Message);
                // Any error is logged and answered with an empty header and status 200, not with
                // 500.
                return new TravelOrderHeaderResponse();
            }
        }

        /// <summary>
        /// Returns one entry per leg with its daily allowances and expenses, built by GetDistances
        /// after the same not-found and permission checks as the header endpoints.
        /// </summary>
        [HttpGet("distances/{acKey}")]
        public ActionResult<List<TravelOrderDistanceData>> GetTravelOrderDistances(string acKey)
        {
            try
            {
                VRwTrvl order = _travelOrderManager.Get(acKey);

                if (order == null)
                {
                    return NotFound();
                }

                if (!CanRead(order.AcDocType, order.AcWorker))
                {
                    return Forbid();
                }

                VPaSetDocType documentType = _documentTypeManager.GetDocumentTypeById(order.AcDocType);

                if (documentType == null)
                {
                    return Forbid();
                }

                return GetDistances(order, acKey, documentType);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetTravelOrderDistances", ex.Message);
                // On error, the caller gets an empty list with status 200.
                return new List<TravelOrderDistanceData>();
            }
        }

        /// <summary>
        /// A lighter form of the distances endpoint that returns legs only. It applies address
        /// processing and the domestic flag, but adds no allowances, expenses, currency or flags.
        /// </summary>
        [HttpGet("distances-with-address-bulk/{acKey}")]
        public ActionResult<TravelOrderDistancesWithAddressBulkResponse> GetDistancesWithAddressBulk(string acKey)
        {
            try
            {
                VRwTrvl order = _travelOrderManager.Get(acKey);

                if (order == null)
                {
                    return NotFound();
                }

                if (!CanRead(order.AcDocType, order.AcWorker))
                {
                    return Forbid();
                }

                VPaSetDocType documentType = _documentTypeManager.GetDocumentTypeById(order.AcDocType);

                if (documentType == null)
                {
                    return Forbid();
                }

                List<TravelOrderDistance> distances = GetDistancesWithAddress(order, acKey, documentType);

                return new TravelOrderDistancesWithAddressBulkResponse { Distances = distances };
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetDistancesWithAddressBulk", ex.Message);
                // On error, the response still carries an empty Distances list, so clients never
                // see a null collection.
                return new TravelOrderDistancesWithAddressBulkResponse { Distances = new List<TravelOrderDistance>() };
            }
        }

        /// <summary>
        /// There is no try block here, so exceptions reach the framework. Permission is checked
        /// only when the order row exists. A missing order goes straight to GetTotals.
        /// </summary>
        [HttpGet("total-data/{acKey}")]
        public ActionResult<TravelOrderTotalsResponse> GetTravelOrderTotals(string acKey)
        {
            VRwTrvl order = _travelOrderManager.Get(acKey);

            if (order != null && !CanRead(order.AcDocType, order.AcWorker))
            {
                return Forbid();
            }

            return GetTotals(acKey);
        }

        /// <summary>
        /// Creates an order from the request. When a first leg is supplied, it is added together
        /// with its daily allowance through the distance service. Write permission is checked
        /// against the requested document type and worker.
        /// </summary>
        [HttpPost]
        public ActionResult<TravelOrderCreateResponse> CreateTravelOrder(TravelOrderCreateRequest request)
        {
            try
            {
                if (!CanUpdate(request.TravelOrder.DocumentType, request.TravelOrder.Worker))
                {
                    return Forbid();
                }

                // A known registration number overwrites the request's vehicle name with the
                // stored name. An unknown number leaves the vehicle as sent.
                Vehicle vehicle = _vehicleManager.GetVehicleByCarReg(request.TravelOrder?.CarRegNo);

                if (vehicle != null)
                {
                    request.TravelOrder.Vehicle = vehicle.Name;
                }

                // JobId is always recomputed from the worker and job name, and becomes null when
                // no matching job exists for that worker.
                var jobId = _thrPrsnJobManager.GetPersonJob(request.TravelOrder.Worker, request.TravelOrder.Job)?.anId;
                request.TravelOrder.JobId = jobId;

                // An empty document type is taken from an existing order with the same AcKey.
                if (string.IsNullOrEmpty(request.TravelOrder.DocumentType))
                {
                    request.TravelOrder.DocumentType = _travelOrderManager.Get(request.TravelOrder.AcKey).AcDocType;
                }

                // AcCode of the stored-procedure result carries the new order key. Bank accounts
                // and the first leg are set up only when that key is present. The leg is tied to
                // the order by writing the key into request.Distance.AcKey before adding it.
                SpExecResult result = _travelOrderManager.Add(request.TravelOrder, UserClaimsHelper.Id(User));

                if (result != null && result.AcCode != null)
                {
                    // companyId is read from the first system-parameter row and may be null when
                    // there is none; it is passed on as is.
                    string companyId = _vpaSysParamManager.Get()?.FirstOrDefault()?.AcOurCompany;

                    _travelOrderLookupsV2Service.SetDefaultBankAccountsForTravelOrder(result.AcCode, companyId);

                    if (request.Distance != null)
                    {
                        request.Distance.AcKey = result.AcCode;
                        _travelOrderDistanceV2.AddNewDistanceWithDailyAllow(request.Distance, UserClaimsHelper.Id(User));
                    }
                }

                var response = new TravelOrderCreateResponse()
                {
                    AcKey = result.AcCode,
                };

                return response;
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.CreateTravelOrder", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Write permission is checked twice: once on the stored order's document type and worker,
        /// and once on those sent in the body. An order can therefore neither be edited without
        /// rights nor be moved to a type or worker the caller cannot write. A missing stored order
        /// skips the first check.
        /// </summary>
        [HttpPut("{acKey}")]
        public ActionResult<TravelOrder> UpdateTravelOrder(string acKey, TravelOrder travelOrder)
        {
            try
            {
                VRwTrvl oldTravel = _travelOrderManager.Get(acKey);

                if (oldTravel != null && !CanUpdate(oldTravel.AcDocType, oldTravel.AcWorker))
                {
                    return Forbid();
                }

                if (!CanUpdate(travelOrder.DocumentType, travelOrder.Worker))
                {
                    return Forbid();
                }

                Vehicle vehicle = _vehicleManager.GetVehicleByCarReg(travelOrder?.CarRegNo);

                if (vehicle != null)
                {
                    travelOrder.Vehicle = vehicle.Name;
                }

                // As in CreateTravelOrder, the vehicle name and JobId are resolved from the
                // registration number, worker and job before saving.
                var jobId = _thrPrsnJobManager.GetPersonJob(travelOrder.Worker, travelOrder.Job)?.anId;
                travelOrder.JobId = jobId;

                if (string.IsNullOrEmpty(travelOrder.DocumentType))
                {
                    travelOrder.DocumentType = _travelOrderManager.Get(travelOrder.AcKey).AcDocType;
                }

                SpExecResult result = _travelOrderManager.Update(acKey, travelOrder, UserClaimsHelper.Id(User));
                // A status of "F" from the update marks failure, and its Error text is returned as
                // a 400 body.
                if (result.Status == "F")
                {
                    return BadRequest(result.Error);
                }

                // Leg per-km prices are reset only when the registration number changed. This
                // comparison needs the row read before Update, which is why oldTravel is loaded
                // first.
                if (oldTravel?.AcCarRegNo != travelOrder.CarRegNo)
                {
                    SetTravelOrderDistancesPriceKm(vehicle, acKey);
                }

                VPaSetDocType documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.DocumentType);

                // Responds with the submitted model enriched by GetAllHeaderData, not with a fresh
                // read of the stored row.
                return GetAllHeaderData(acKey, travelOrder, documentType);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.UpdateTravelOrder", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Resolves the order's start place to a formatted address. A missing order yields an empty
        /// string with status 200 rather than 404.
        /// </summary>
        [HttpGet("start-location/{acKey}")]
        public ActionResult<string> GetTravelOrderStartPlace(string acKey)
        {
            try
            {
                VRwTrvl order = _travelOrderManager.Get(acKey);

                if (order == null)
                {
                    return string.Empty;
                }

                if (!CanRead(order.AcDocType, order.AcWorker))
                {
                    return Forbid();
                }

                return GetLocation(order.AcPlaceStart);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetTravelOrderStartPlace", ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Formats a subject's address as "address, post, country", trimming the first two parts.
        /// Empty parts still keep their separators, so a subject with only a country gives ", , "
        /// followed by the country. An empty id or unknown subject gives an empty string.
        /// </summary>
        [HttpGet("location")]
        public ActionResult<string> GetSubjectLocation([FromQuery] string subjectId)
        {
            try
            {
                if (string.IsNullOrEmpty(subjectId))
                {
                    return string.Empty;
                }

                VHeSetSubj subject = _subjectManager.GetById(subjectId);

                if (subject != null)
                {
                    string location = $"{(!string.IsNullOrEmpty(subject.AcAddress) ? subject.AcAddress.Trim() : string.Empty)}, {(!string.IsNullOrEmpty(subject.AcPost) ? subject.AcPost.Trim() : string.Empty)}, {subject.AcCountry}";
                    return location;
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetSubjectLocation", ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Asks the manager whether the order's vehicle is in use during each leg's time window.
        /// The first hit ends the loop and puts the other order's key in AcKeyInUse. With no legs,
        /// or no hit, AcKeyInUse is an empty string.
        /// </summary>
        [HttpGet("check-vehicle-in-use/{acKey}")]
        public ActionResult<TravelOrderVehicleInUseData> CheckIfVehicleInUse(string acKey)
        {
            try
            {
                VRwTrvl order = _travelOrderManager.Get(acKey);

                if (order == null)
                {
                    return NotFound();
                }

                if (!CanRead(order.AcDocType, order.AcWorker))
                {
                    return Forbid();
                }

                List<VRwTrvlItem> distances = _distanceManager.Get(acKey).ToList();

                foreach (var distance in distances)
                {
                    WebApiDomain.Models.TravelOrders.VehicleInUse vehicleInUse = _travelOrderManager.CheckIfVehicleInUse(acKey, order.AcCarRegNo, distance.AdDateHourFrom, distance.AdDateHourTo);

                    if (vehicleInUse != null)
                    {
                        return Ok(new TravelOrderVehicleInUseData
                        {
                            AdDateYourney = order.AdDateYourney,
                            CarRegNo = order.AcCarRegNo,
                            AcKeyInUse = vehicleInUse.AcKey
                        });
                    }
                }

                return Ok(new TravelOrderVehicleInUseData
                {
                    AdDateYourney = order.AdDateYourney,
                    CarRegNo = order.AcCarRegNo,
                    AcKeyInUse = string.Empty
                });
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.CheckIfVehicleInUse", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Requires two write permissions: first on the SIFMNEMODOCSFILES permission code, then on
        /// the order itself. The order is enriched by GetAllHeaderData before it is mapped into the
        /// document request.
        /// </summary>
        [HttpPost("save-attachments/{acKey}")]
        public async Task<ActionResult<bool>> SaveAttachments(string acKey, IEnumerable<TravelOrderAttachment> attachments)
        {
            try
            {
                if (!_userAuthService.CanWrite("SIFMNEMODOCSFILES"))
                {
                    return Forbid();
                }

                TravelOrder travelOrder = _mapper.Map<TravelOrder>(_travelOrderManager.Get(acKey));

                if (!CanUpdate(travelOrder.DocumentType, travelOrder.Worker))
                {
                    return Forbid();
                }

                VPaSetDocType documentType = _documentTypeManager.GetDocumentTypeById(travelOrder.DocumentType);
                travelOrder = GetAllHeaderData(acKey, travelOrder, documentType);

                var isSuccess = await ManageAttachments(attachments, travelOrder);

                return isSuccess;
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.SaveAttachments", ex.Message);
                // Any failure is logged and answered with false and status 200.
                return false;
            }
        }

        /// <summary>
        /// Returns the key from GetLastTravelOrder when the caller may read that order, an empty
        /// string when there is none, and null on error.
        /// </summary>
        [HttpGet("last-travel-order")]
        public ActionResult<string> GetLastTravelOrderId()
        {
            try
            {
                VHrTrvlAutho hrTrvlAuthoManager = _vHrTrvlAuthoManager.GetLastTravelOrder();
                if (hrTrvlAuthoManager != null)
                {
                    if (!CanRead(hrTrvlAuthoManager.AcDocType, hrTrvlAuthoManager.AcWorker))
                    {
                        return Forbid();
                    }

                    return Ok(hrTrvlAuthoManager.AcKey);
                }

                return Ok(string.Empty);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetLastTravelOrderId",ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies an order into a new one with today's date and an initial status, then re-adds the
        /// source legs under the new key. Write permission is needed on the source's document type
        /// and worker.
        /// </summary>
        [HttpGet("copy-travel-order/{acKey}")]
        public ActionResult<string> CopyTravelOrder(string acKey)
        {
            try
            {
                TravelOrder order = _mapper.Map<TravelOrder>(_travelOrderManager.Get(acKey));

                if (!CanUpdate(order.DocumentType, order.Worker))
                {
                    return Forbid();
                }

                // Legs are read from the source before the copy is added, so they can be re-keyed
                // to the new order in the loop below.
                List<TravelOrderDistance> distances = _mapper.ProjectTo<TravelOrderDistance>(_distanceManager.Get(acKey))
                    .ToList();

                // The copy starts fresh: the calculation date is cleared and the order date is set
                // to today at midnight.
                order.DateCalc = null;
                order.Date = DateTime.Now.Date;

                // Picks the initial status among the not-verified ("F") statuses, preferring code
                // "N", then the lowest code. For example, codes B, N and Z give N, while B and Z
                // give B. With no such status, VerifyStatus becomes null.
                string status = _docTypeStatusManager.Get(order.DocumentType)
                    .Where(x => x.AcVerified == "F")
                    .OrderBy(x => x.AcStatus == "N" ? 1 : 2)
                    .ThenBy(x => x.AcStatus)
                    .Select(x => x.AcStatus)
                    .FirstOrDefault();

                order.VerifyStatus = status;

                var result = _travelOrderManager.Add(order, UserClaimsHelper.Id(User));

                if (distances != null)
                {
                    foreach (var distance in distances)
                    {
                        // Legs with ordinal 0 are skipped. Legs with a null ordinal are copied,
                        // because null compares unequal to 0.
                        if (distance.OrdinalNumber != 0)
                        {
                            distance.AcKey = result.AcCode;
                            _travelOrderDistanceV2.AddDistance(distance, UserClaimsHelper.Id(User));
                        }
                    }
                }

                return result.AcCode;
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.CopyTravelOrder", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the key of the adjacent order in the requested direction, scoped by document
        /// type, worker and whether the caller holds the travel-order granule. On error, the same
        /// key comes back, which leaves a client on the current order.
        /// </summary>
        [HttpGet("neighbour")]
        public string GetNeighbour(string acKey, bool isPrevious)
        {
            try
            {
                VRwTrvl order = _travelOrderManager.Get(acKey);

                bool hasTravelOrderGranulo = HasTravelOrderGranulo();

                string neighbourKey = _travelOrderManager.GetNeighbour(acKey, order.AcDocType, order.AcWorker, hasTravelOrderGranulo, isPrevious);

                return neighbourKey;
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetNeighbour", ex.Message);
                return acKey;
            }
        }

        /// <summary>
        /// Requires delete permission. A result status of "T" means the order was deleted. Any
        /// other status returns IsDeleted false with the procedure's error text, still with status
        /// 200. There is no try block, so exceptions reach the framework.
        /// </summary>
        [HttpDelete("{acKey}")]
        public ActionResult<DeleteResponse> DeleteTravelOrder(string acKey)
        {
            VRwTrvl order = _travelOrderManager.Get(acKey);

            if (!CanDelete(order.AcDocType, order.AcWorker))
            {
                return Forbid();
            }

            SpExecResult result = _travelOrderManager.Delete(acKey, UserClaimsHelper.Id(User));

            if (result.Status == "T")
            {
                return new DeleteResponse
                {
                    IsDeleted = true,
                };
            }

            return new DeleteResponse
            {
                IsDeleted = false,
                Error = result.Error
            };
        }

        /// <summary>
        /// Combines the delete manager's check with the order's document type and display key. The
        /// request key is echoed back in AcKey.
        /// </summary>
        [HttpGet("delete-status/{acKey}")]
        public ActionResult<TravelOrderDeleteResponse> GetDeleteStatus(string acKey)
        {
            VRwTrvl order = _travelOrderManager.Get(acKey);

            if (!CanRead(order.AcDocType, order.AcWorker))
            {
                return Forbid();
            }

            TravelOrderDeleteResponse response = _travelOrderDeleteManager.CheckDeleteStatus(acKey);

            response.AcKey = acKey;
            response.DocType = order?.AcDocType;
            response.AcKeyDisplay = order?.AcKeyView;

            return response;
        }

        /// <summary>
        /// Edit permission is evaluated for the caller's own worker code, not for the order's
        /// worker. Read permission on the order is checked first.
        /// </summary>
        [HttpGet("edit-permission/{acKey}")]
        public ActionResult<TravelOrderEditPermissionResponse> GetEditPermission(string acKey)
        {
            try
            {
                VRwTrvl order = _travelOrderManager.Get(acKey);

                if (order == null)
                {
                    return NotFound();
                }

                if (!CanRead(order.AcDocType, order.AcWorker))
                {
                    return Forbid();
                }

                string workerCode = _userAuthService.WorkerCode();

                TravelOrderEditPermissionResponse permission = _travelOrderEditPermissionManager.CheckEditPermission(acKey, workerCode);

                return Ok(permission);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetEditPermission", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Returns the status permissions for an existing, readable order. A missing order gives
        /// 404 and other errors give 500.
        /// </summary>
        [HttpGet("status-permission/{acKey}")]
        public ActionResult<TravelOrderStatusPermissionResponse> GetStatusPermission(string acKey)
        {
            try
            {
                VRwTrvl order = _travelOrderManager.Get(acKey);

                if (order == null)
                {
                    return NotFound();
                }

                if (!CanRead(order.AcDocType, order.AcWorker))
                {
                    return Forbid();
                }

                TravelOrderStatusPermissionResponse permission = _travelOrderStatusPermissionManager.GetStatusPermission(acKey);

                return Ok(permission);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetStatusPermission", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Lists active workers (AcActive "T") for the document type, sorted by display name. A
        /// worker with neither name nor surname is shown by code.
        /// </summary>
        [HttpGet("employees/{docType}")]
        public IEnumerable<EmployeeFilterData> GetEmployeesDropdownData(string docType)
        {
            try
            {
                string currentUserWorkerCode = GetCurrentUserWorkerCode();

                List<VHrPrsnTrvlAutho> employees = _vhrPrsnManager.GetTrvlAllWorkers(docType)
                .ToList();

                return employees.Where(x => x.AcActive == "T")
                    .Select(x => new EmployeeFilterData
                    {
                        WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : $"{x.AcName} {x.AcSurname}",
                        WorkerCode = x.AcWorker,
                        Active = x.AcActive,
                    })
                    .OrderBy(x => x.WorkerName);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetEmployeesDropdownData", ex.Message);
                return new List<EmployeeFilterData>();
            }
        }

        /// <summary>
        /// Leaders for a worker come from the worker-group view. Both the name and the code carry
        /// acWorkerDest, so the list is ordered by that code. GetTravelOrderHeader also calls this
        /// method to preselect a leader.
        /// </summary>
        [HttpGet("leaders/{worker}")]
        public IEnumerable<EmployeeFilterData> GetLeadersFromLastActiveJob(string worker)
        {
            try
            {
                IEnumerable<VhrPrsnWorkerGroup> leaders = _vhrPrsnWorkerGroupManager.GetLeadersList(worker);

                var result = leaders.Select(x => new EmployeeFilterData
                {
                    WorkerName = x.acWorkerDest,
                    WorkerCode = x.acWorkerDest,
                })
                .OrderBy(x => x.WorkerName)
                .ToList();

                return result;
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetLeadersFromLastActiveJob", ex.Message);
                return new List<EmployeeFilterData>();
            }
        }

        /// <summary>
        /// Performs a case-insensitive substring search over expense type names by lowercasing both
        /// sides. An empty term returns every name. Duplicate names are removed before the list is
        /// returned.
        /// </summary>
        [HttpGet("expense-types")]
        public ActionResult<IEnumerable<string>> GetExpenseTypes(string searchTerm = "")
        {
            try
            {
                var result = _travelOrderExpenseTypeManager.GetAll(null).Where(x => string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower()))
                    .Select(x => x.AcName)
                    .Distinct()
                    .ToList();

                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetExpenseTypes", ex.Message);
                return new List<string>();
            }
        }

        /// <summary>
        /// Prefers the next order and falls back to the previous one. An empty string is returned
        /// when neither exists or on error.
        /// </summary>
        [HttpGet("next-or-previous/{acKey}/{worker}/{docType}")]
        public ActionResult<string> GetNextOrPreviousTravelOrder(string acKey, string worker, string docType)
        {
            try
            {
                bool hasTravelOrderGranulo = HasTravelOrderGranulo();

                string nextNeighbourKey = _travelOrderManager.GetNeighbour(acKey, docType, worker, hasTravelOrderGranulo, false);

                if (!string.IsNullOrEmpty(nextNeighbourKey))
                {
                    return Ok(nextNeighbourKey);
                }

                string previousNeighbourKey = _travelOrderManager.GetNeighbour(acKey, docType, worker, hasTravelOrderGranulo, true);

                if (!string.IsNullOrEmpty(previousNeighbourKey))
                {
                    return Ok(previousNeighbourKey);
                }

                return Ok(string.Empty);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.GetNextOrPreviousTravelOrder", ex.Message);
                return Ok(string.Empty);
            }
        }

        /// <summary>
        /// Filters the rows of GetTrvlAutho by case-insensitive match on worker code, "name
        /// surname", job or department. An empty term returns all rows.
        /// </summary>
        [HttpGet("employees-list-lookupitems")]
        public ActionResult<IEnumerable<EmpLookupItemsResult>> GetEmployeesLookupItems(string docType, string searchTerm = "")
        {
            var result = _vhrPrsnManager.GetTrvlAutho()
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcWorker.ToLower().Contains(searchTerm.ToLower()) ||
                            (x.AcName.ToLower() + " " + x.AcSurname.ToLower()).Contains(searchTerm.ToLower()) || x.AcJob.ToLower().Contains(searchTerm.ToLower())
                            || x.AcDept.ToLower().Contains(searchTerm.ToLower()))
                .Select(x => new EmpLookupItemsResult { AcDept = x.AcDept, AcWorker = x.AcWorker, AcSurname = x.AcSurname, AcName = x.AcName, AcJob = x.AcJob })
                .ToList();

            return result;
        }

        /// <summary>
        /// Filtering by document type and term is delegated to the V2 manager; this action only
        /// reshapes the rows into lookup items.
        /// </summary>
        [HttpGet("employees-lookupitems")]
        public ActionResult<IEnumerable<EmpLookupItemsResult>> GetWorkersLookupItems(string docType, string searchTerm = "")
        {
            var result = _vhrPrsnV2Manager.GetTrvlWorkersLookupItems(docType, searchTerm)
                .Select(x => new EmpLookupItemsResult { AcDept = x.AcDept, AcWorker = x.AcWorker, AcSurname = x.AcSurname, AcName = x.AcName, AcJob = x.AcJob })
                .ToList();

            return result;
        }

        /// <summary>
        /// Builds the list of travel-order document types, each labelled "view code - name", and
        /// asks the status manager for their statuses.
        /// </summary>
        [HttpGet("statuses-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<TravelOrderStatusFilterData>> GetStatusesLookupItemsByDocType(string searchTerm = "")
        {
            IQueryable<VPaSetDocType> docTypes = _documentTypeManager.GetTravelOrdersDocumentTypes();

            var data = docTypes.Select(q => new DocTypeFilterData
            {
                DocType = q.AcDocType,
                DocName = q.AcDocTypeView + " - " + q.AcName
            }).ToList();


            return _docTypeStatusManager.GetStatuses(data);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds one TravelOrderDistanceData per leg. Shared values are computed once: the
        /// worker's localization, the currency, the obligatory department and cost-driver flags,
        /// and all daily allowances and expenses of the order. Each leg then takes the allowances
        /// and expenses whose number equals its ordinal, with a null ordinal matching number 0.
        /// </summary>
        private List<TravelOrderDistanceData> GetDistances(VRwTrvl order, string acKey, VPaSetDocType documentType)
        {
            List<TravelOrderDistance> distances = _mapper.ProjectTo<TravelOrderDistance>(_distanceManager.Get(acKey))
                .ToList();

            // An order with no legs returns an empty list before any of the shared lookups run.
            if (!distances.Any())
            {
                return new List<TravelOrderDistanceData>();
            }

            // SingleOrDefault expects at most one system parameter row. Its localization selects
            // the home country below.
            string localization = _tPaSysParamSysManager.Get()
                .Select(p => p.AcLocalization)
                .SingleOrDefault();

            string workerOriginatedCouintry = _thrPrsnManager.GetById(order.AcWorker)
                .FirstOrDefault()?.AcLocalization;

            // The home country is the first country whose ISO code starts with the localization
            // value.
            VHeSetCountry countrySetting = _countryManager.Get()
                .FirstOrDefault(c => c.AcIsocode != null && c.AcIsocode.StartsWith(localization));

            string currency = _vpaSysParamManager.GetCurrency();

            List<TravelOrderDailyAllow> allDailyAllows = _mapper.Map<List<TravelOrderDailyAllow>>(_dailyAllowManager.Get(acKey));

            IQueryable<TravelOrderExpense> allExpenses = _mapper.ProjectTo<TravelOrderExpense>(_expenseManager.GetAll(acKey));

            // Address processing runs on the mapped leg objects before they are wrapped, so each
            // result carries whatever the service sets on them.
            _travelOrderDistanceV2.ProcessDistanceAddress(distances);

            bool isObligDept = documentType.AcIsObligDept == "T";
            bool isObligCostDrv = documentType.AcIsObligCostDrv == "T";

            List<TravelOrderDistanceData> result = new List<TravelOrderDistanceData>();

            foreach (var distance in distances)
            {
                // A leg is domestic when its country equals the home country. When no home country
                // is found, only legs whose Country is null compare equal.
                distance.IsDomestic = distance.Country == countrySetting?.AcCountry;

                result.Add(new TravelOrderDistanceData
                {
                    WorkerLegislation = workerOriginatedCouintry,
                    DocType = order.AcDocType,
                    Currency = currency,
                    IsObligDept = isObligDept,
                    IsObligCostDrv = isObligCostDrv,
                    Distance = distance,
                    DailyAllows = allDailyAllows.Where(d => d.AnNo == (distance.OrdinalNumber ?? 0)).ToList(),
                    Expenses = allExpenses.Where(e => e.ExpenseAnNo == (distance.OrdinalNumber ?? 0)).ToList()
                });
            }

            return result;
        }

        /// <summary>
        /// Uses the same leg loading, address processing and domestic marking as GetDistances,
        /// without the per-leg allowances, expenses and shared flags.
        /// </summary>
        private List<TravelOrderDistance> GetDistancesWithAddress(VRwTrvl order, string acKey, VPaSetDocType documentType)
        {
            List<TravelOrderDistance> distances = _mapper.ProjectTo<TravelOrderDistance>(_distanceManager.Get(acKey))
                .ToList();

            if (!distances.Any())
            {
                return new List<TravelOrderDistance>();
            }

            string localization = _tPaSysParamSysManager.Get()
                .Select(p => p.AcLocalization)
                .SingleOrDefault();

            VHeSetCountry countrySetting = _countryManager.Get()
                .FirstOrDefault(c => c.AcIsocode != null && c.AcIsocode.StartsWith(localization));

            _travelOrderDistanceV2.ProcessDistanceAddress(distances);
            
            foreach (var distance in distances)
            {
                distance.IsDomestic = distance.Country == countrySetting?.AcCountry;
            }

            return distances;
        }

        private string GetCurrentUserWorkerCode()
        {
            return _userAuthService.WorkerCode();
        }

        /// <summary>
        /// The GR_TO granule is passed to the neighbour lookups. In the default-data endpoint, it
        /// also enables the worker override.
        /// </summary>
        private bool HasTravelOrderGranulo()
        {
            return _userAuthService.HasGranule("GR_TO");
        }

        /// <summary>
        /// Returns true for callers who can read the DENARPNSS permission code but not DENARPOTNAL.
        /// The same pair of codes drives the owner-level branch in HasDocTypeAuth.
        /// </summary>
        private bool HasPermissionForOwnDataOnly()
        {
            return _userAuthService.CanRead("DENARPNSS") && !_userAuthService.CanRead("DENARPOTNAL");
        }

        /// <summary>
        /// Sums leg durations into days, hours and minutes, carrying after each leg. Legs missing
        /// either time are skipped. Example with legs of 20h50m and 5h20m: after the second leg,
        /// hours is 25 and minutes 70. Days then gains (25+1)/24 = 1, hours becomes 26 % 24 = 2 and
        /// minutes 70 % 60 = 10, giving "1d 2h 10m".
        /// </summary>
        private string GetAbsence(IEnumerable<VRwTrvlItem> distances)
        {
            int days = 0;
            int hours = 0;
            int minutes = 0;

            foreach (var distance in distances)
            {
                TimeSpan? duration = distance.AdDateHourTo - distance.AdDateHourFrom;

                if (duration.HasValue)
                {
                    days += duration.Value.Days;
                    hours += duration.Value.Hours;
                    minutes += duration.Value.Minutes;

                    // Order matters here. The days and hours lines both read the unreduced
                    // minutes, so minutes must be taken modulo 60 only after them.
                    days += (hours + minutes / 60) / 24;
                    hours = (hours + minutes / 60) % 24;
                    minutes = minutes % 60;
                }
            }

            return $"{days}d {hours}h {minutes}m";
        }

        /// <summary>
        /// Uses the same address formatting as GetSubjectLocation and serves start addresses. An
        /// unknown subject gives an empty string.
        /// </summary>
        private string GetLocation(string subject)
        {
            VHeSetSubj subjectData = _subjectManager.GetById(subject);

            if (subjectData != null)
            {
                string location = $"{(!string.IsNullOrEmpty(subjectData.AcAddress) ? subjectData.AcAddress.Trim() : string.Empty)}, {(!string.IsNullOrEmpty(subjectData.AcPost) ? subjectData.AcPost.Trim() : string.Empty)}, {subjectData.AcCountry}";

                return location;
            }

            return string.Empty;
        }

        /// <summary>
        /// Registers a document for the order with the external document service, updates its local
        /// record and links it to the order, then uploads each file. It returns false when there
        /// are no attachments or no document was created.
        /// </summary>
        private async Task<bool> ManageAttachments(IEnumerable<TravelOrderAttachment> attachments, TravelOrder travelOrder)
        {
            if (attachments == null || !attachments.Any())
            {
                return false;
            }

            var request = _mapper.Map<CreateDocumentRequest>(travelOrder);

            // The document is created with WF API credentials derived from the current user and
            // the session cache.
            CreateDocumentResponse documentResponse = await _pAASApiDocumentClient.CreateNewDocument(UserClaimsHelper.WFApiData(User, _sessionCache), request);

            if (documentResponse == null)
            {
                return false;
            }

            // Loads the locally stored record for the new key, copies the travel order's fields
            // onto it, stamps the current time and saves it, all before linking it to the order.
            TMnDocuments document = _documentManager.GetByQId(documentResponse.DocumentKey);

            TMnDocuments updatedDocument = _mapper.Map(travelOrder, document);
            updatedDocument.AdDate = DateTime.Now;

            _documentManager.Update(updatedDocument, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            var documentKey = documentResponse.DocumentKey;

            // Links the document to the travel order by key, with an empty form name.
            _documentManager.AddDocumentConnections(new AddDocumentConnection
            {
                AcKey = travelOrder.AcKey,
                DocumentQid = documentKey,
                FormName = string.Empty,
            });

            // Uploads are awaited one at a time against the same document key. The return value
            // depends on document creation, not on the upload responses.
            foreach (var attachment in attachments)
            {
                CreateAttachmentResponse attachmentResponse = await _pAASApiDocumentClient.CreateNewAttachment(
                    UserClaimsHelper.WFApiData(User, _sessionCache),
                    new CreateAttachmentRequest
                    {
                        DocumentKey = documentKey,
                        attachmentFileName = attachment.DocName,
                        FileAttached = "true"
                    }, attachment.Bytes);
            }

            return true;
        }

        /// <summary>
        /// Fills display and flag fields on a header. The worker name, legislation, job and
        /// document type name come from GetHeaderDisplay. The classification, DMS type and the
        /// "T"-coded flags come from docType, which must be non-null because it is read directly.
        /// </summary>
        private TravelOrder GetAllHeaderData(string acKey, TravelOrder header, VPaSetDocType docType)
        {
            var headerDisplay = GetHeaderDisplay(header);

            header.Job = headerDisplay.Job;
            header.ShowDocType = headerDisplay.ShowDocType;
            header.DocumentType = headerDisplay.DocumentType;
            header.WorkerFullName = headerDisplay.WorkerFullName;
            header.WorkerLegislation = headerDisplay.WorkerLegislation;
            header.ClassificationId = docType.AnClassificationId;
            header.DocTypeDMS = docType.AcDocTypeDms;
            header.IsPrintOpt = docType.AcPrintOpt == "T";
            header.IsObligDept = docType.AcIsObligDept == "T";
            header.IsObligCostDrv = docType.AcIsObligCostDrv == "T";

            // ApprovedByFullName receives the approving user's AcWorker value when the user id
            // resolves to a user.
            if (header.ApprovedBy.HasValue)
            {
                VPaSysUsersSelect user = _sysUserManager.GetUserById(header.ApprovedBy.Value);

                if (user != null)
                {
                    header.ApprovedByFullName = user.AcWorker;
                }
            }

            return header;
        }

        /// <summary>
        /// Collects display values into a separate object, which GetAllHeaderData then copies onto
        /// the header. With no worker code, the name, legislation and job stay null. The job lookup
        /// needs both the worker and JobId.
        /// </summary>
        private TravelOrderHeaderDisplay GetHeaderDisplay(TravelOrder header)
        {
            var headerDisplay = new TravelOrderHeaderDisplay();

            if (!string.IsNullOrEmpty(header.Worker))
            {
                VHrPrsnAutho worker = _vhrPrsnManager.GetById(header.Worker);

                if (worker != null)
                {
                    headerDisplay.WorkerFullName = $"{worker.AcName} {worker.AcSurname}";
                    headerDisplay.WorkerLegislation = worker.AcHolidayLoc;
                }
            }

            if (!string.IsNullOrEmpty(header.Worker))
            {
                if (header.JobId.HasValue)
                {
                    var job = _thrPrsnJobManager.GetJobByWorkerAndId(header.Worker, header.JobId.Value);

                    headerDisplay.Job = job?.acJob;
                }
            }

            // The document type name is looked up again here by code, so ShowDocType is null when
            // the code is unknown.
            VPaSetDocType documentType = _documentTypeManager.GetDocumentTypeById(header.DocumentType);
            headerDisplay.ShowDocType = documentType?.AcName;
            headerDisplay.DocumentType = header.DocumentType;

            return headerDisplay;
        }

        private string GetPrevKey(string acKey, string documentType, string worker)
        {
            return string.Empty;
        }

        private string GetNextKey(string acKey, string documentType, string worker)
        {
            return string.Empty;
        }

        /// <summary>
        /// Missing totals produce an all-zero response that still carries the system currency. Paid
        /// is 0 in both branches; Unpaid comes from the expenses-not-paid amount.
        /// </summary>
        private TravelOrderTotalsResponse GetTotals(string acKey)
        {
            VHrTrvlValueFormPrimCurrency totals = _travelOrderTotalsManager.Get(acKey);

            string currency = _vpaSysParamManager.GetCurrency();

            if (totals == null)
            {
                return new TravelOrderTotalsResponse()
                {
                    DailyAllows = 0,
                    Distances = 0,
                    Expenses = 0,
                    Paid = 0,
                    Unpaid = 0,
                    Total = 0,
                    Currency = currency
                };
            }

            return new TravelOrderTotalsResponse()
            {
                Distances = totals.AnMileage.Value,
                DailyAllows = totals.AnDailyAllow.Value,
                Expenses = totals.AnExpenses.Value,
                Paid = 0,
                Unpaid = totals.AnExpensesNoPay.Value,
                Total = totals.AnValue.Value,
                Currency = currency
            };
        }

        /// <summary>
        /// Assigns the given purposes when any exist; otherwise TravelPurposes gets a fresh empty
        /// list. Either way, it ends up non-null.
        /// </summary>
        private void SetTravelPurposes(TravelOrderDistance distance, List<TravelOrderNote> travelPurposes)
        {
            if (travelPurposes.Any())
            {
                distance.TravelPurposes = travelPurposes;
            }
            else
            {
                distance.TravelPurposes = new List<TravelOrderNote>();
            }
        }

        /// <summary>
        /// The property pattern matches only a non-null type whose AcPrintOpt is not "T", and that
        /// case returns no notes. A type with "T", or a null type, fetches the notes matching
        /// searchTerm.
        /// </summary>
        private List<TravelOrderNote> GetTravelNotesInternal(VPaSetDocType documentType, string searchTerm = "")
        {
            if (documentType is { AcPrintOpt: not "T" })
            {
                return new List<TravelOrderNote>();
            }

            var travelPurposes = _mapper.ProjectTo<TravelOrderNote>(_travelOrderNotesManager.Get(searchTerm))
                .ToList();

            return travelPurposes;
        }

        /// <summary>
        /// Rewrites every leg of the order through the distance service with PriceKm cleared.
        /// UpdateTravelOrder calls this after the registration number changes.
        /// </summary>
        private void SetTravelOrderDistancesPriceKm(Vehicle vehicle, string acKey)
        {
            List<TravelOrderDistance> distances = _mapper.ProjectTo<TravelOrderDistance>(_distanceManager.Get(acKey))
                .ToList();

            foreach (var distance in distances)
            {
                distance.PriceKm = null;

                _travelOrderDistanceV2.UpdateDistance(distance, UserClaimsHelper.Id(User));
            }
        }

        #endregion

        #region Transfer

        /// <summary>
        /// Checks that a body and a source order key are present, answering 400 with a message
        /// otherwise, then delegates the filtering to the transfer service.
        /// </summary>
        [HttpPost("transfer/filter")]
        public ActionResult<TravelOrderTransferFilterResponse> FilterTravelOrdersForTransfer([FromBody] TravelOrderTransferFilterRequest request)
        {
            try
            {
                if (request == null)
                {
                    return BadRequest("Request is required");
                }

                if (string.IsNullOrEmpty(request.SourceTravelOrderAcKey))
                {
                    return BadRequest("SourceTravelOrderAcKey is required");
                }

                TravelOrderTransferFilterResponse result = _travelOrderTransferV2Service.FilterTravelOrders(request);

                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.FilterTravelOrdersForTransfer", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// When the result has Success false, it is returned as the 400 body, so the caller
        /// receives the service's own outcome.
        /// </summary>
        [HttpPost("transfer")]
        public ActionResult<CreateTravelOrderTransferResponse> CreateTravelOrderTransfer([FromBody] CreateTravelOrderTransferRequest request)
        {
            try
            {
                if (request == null)
                {
                    return BadRequest("Request is required");
                }

                var result = _travelOrderTransferV2Service.CreateTransfer(request);

                if (!result.Success)
                {
                    return BadRequest(result);
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("TravelOrdersV2.CreateTravelOrderTransfer", ex.Message);
                return StatusCode(500);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes a structured failure entry with the action, domain and user name. Messages longer
        /// than 1000 characters are cut to their first 1000, so a 1500-character message is logged
        /// as 1000 characters.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = (int)LogStatusType.Failed,
                UserName = UserClaimsHelper.Username(User)
            });
        }

        /// <summary>
        /// Grants access in two tiers. The general tier passes when the caller can read
        /// DENARPOTNAL, the worker is null or not the identity worker, and the caller holds the
        /// document-type permission mapped from level. Otherwise, the owner tier applies when the
        /// caller can read DENARPNSS and the worker is null or the identity worker, and it checks
        /// the owner-level permission. So a caller's own order always takes the owner tier, even
        /// when the caller has general rights.
        /// </summary>
        private bool HasDocTypeAuth(string docType, string worker, Contracts.Enums.Permissions.PermissionLevel level)
        {
            if (!_userAuthService.CanRead("DENARPOTNAL") || ((worker is not null && _userAuthService.IsIdentityWorker(worker)) ||
                !_userAuthService.HasDocTypePermission(docType, _userAuthService.ToDocTypePermissionLevel(level))))
            {
                if (_userAuthService.CanRead("DENARPNSS") && (worker is null || _userAuthService.IsIdentityWorker(worker)))
                {
                    return _userAuthService.HasDocTypePermission(docType, _userAuthService.ToDocTypePermissionOwnerLevel(level));
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Read, write and delete checks all use the same two-tier rule in HasDocTypeAuth, each
        /// with its own permission level.
        /// </summary>
        private bool CanRead(string docType, string worker)
        {
            return HasDocTypeAuth(docType, worker, Contracts.Enums.Permissions.PermissionLevel.Read);
        }

        private bool CanUpdate(string docType, string worker)
        {
            return HasDocTypeAuth(docType, worker, Contracts.Enums.Permissions.PermissionLevel.Write);
        }

        private bool CanDelete(string docType, string worker)
        {
            return HasDocTypeAuth(docType, worker, Contracts.Enums.Permissions.PermissionLevel.Delete);
        }

        #endregion
    }
}
