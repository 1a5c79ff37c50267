/*
 * Backs the back-office case screens in MVC: it shows the case grid, builds and submits the
 * new-case form, and answers the form's and grid's AJAX calls with JSON. Index and the GET Create
 * action put together view models and ViewBag lookup lists. Most lookup data comes from Pantheon
 * API clients called with the current user's PantheonWebApiToken, and the rest from the injected
 * case, subject, employee and performed-task services. The POST Create action hands the posted
 * PaCostDrv to the cases service and picks a redirect from the saved case. The grid,
 * duplicate-number check and subject dropdowns each forward their input to one service method and
 * serialise the result.
 */
using System;
using System.Web.Mvc;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using System.Web;
using System.Collections.Generic;
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Authorization;
using LanreVex.Contracts.DataContracts;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.DataModel;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using DocumentType = LanreVex.WebApi.Contracts.DocumentType;

namespace LanreVex.BackOffice.Controllers
{
    public partial class CasesController : SeltatixController
    {
        /// <summary>
        /// Every dependency is injected through the constructor and held read-only. Each request
        /// therefore works with the instances the container supplied for this controller.
        /// </summary>
        private readonly ICasesService _casesService;
        private readonly ICaseEventService _caseEventService;
        private readonly ISubjectsService _subjectService;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private readonly IPantheonApiCurrencyClient _pantheonApiCurrencyClient;
        private readonly IPantheonApiPaymentMethodClient _pantheonApiPaymentMethodClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiSettingsClient _pantheonApiSettingsClient;
        private readonly IPantheonApiCaseDocumentsClient _pantheonApiCaseDocumentsClient;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiDocTypeStatusClient _pantheonApiDocTypeStatusClient;
        private readonly IPantheonApiCasesClient _pantheonApiCasesClient;
        private readonly IEmployeesService _employeesService;
        private readonly IPantheonApiDocumentClient _pantheonApiDocumentClient;
        private readonly IPantheonApiFileClient _pantheonApiFileClient;
        private readonly IPantheonApiCostDrvClient _pantheonApiCostDrvClient;
        private readonly IPantheonApiUsersClient _pantheonApiUsersClient;
        private readonly IPerformedTasksService _performedTasksService;
        private readonly IPantheonApiDocTextClient _pantheonApiDocTextClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiDepartmentClient _pantheonApiDepartmentClient;
        private readonly IPantheonApiTaxClient _pantheonApiTaxClient;
        private readonly IPantheonApiSetPayRefTemplateClient _pantheonApiSetPayRefTemplateClient;
        private readonly IPantheonApiMeasurementUnitClient _pantheonApiMeasurementUnitClient;
        private readonly IPantheonApiDeliveryTypeClient _pantheonApiDeliveryTypeClient;
        private readonly IPantheonApiTheMoveClient _pantheonApiTheMoveClient;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;
        private readonly IPantheonApiSetParam2Client _pantheonApiSetParam2Client;
        private readonly IPantheonApiSetParamClient _pantheonApiSetParamClient;
        private readonly IPantheonApiSysParamPrimCurrClient _pantheonApiSysParamPrimCurrClient;
        private readonly IPantheonApiDocumentTypeClient _documentTypeClient;
        private readonly IPantheonApiSubjectContactClient _pantheonApiSubjectContactClient;

        /// <summary>
        /// authInfo goes to SeltatixController, and every other argument is stored unchanged in its
        /// matching field. No null checks are made here, so a missing dependency shows up only when
        /// an action first uses it.
        /// </summary>
        public CasesController(IAuthInfo authInfo, ICasesService casesService, ICaseEventService caseEventService, ISubjectsService subjectService,
            IPantheonApiCountryClient pantheonApiCountryClient, IPantheonApiCurrencyClient pantheonApiCurrencyClient,
            IPantheonApiPaymentMethodClient pantheonApiPaymentMethodClient, IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient, IPantheonApiSettingsClient pantheonApiSettingsClient,
            IPantheonApiCaseDocumentsClient pantheonApiCaseDocumentsClient, IPantheonApiUserClient pantheonApiUserClient,
            IPantheonApiDocTypeStatusClient pantheonApiDocTypeStatusClient, IPantheonApiCasesClient pantheonApiCasesClient,
            IEmployeesService employeesService, IPantheonApiDocumentClient pantheonApiDocumentClient, IPantheonApiFileClient pantheonApiFileClient,
            IPantheonApiCostDrvClient pantheonApiCostDrvClient, IPantheonApiUsersClient pantheonApiUsersClient,
            IPerformedTasksService performedTasksService, IPantheonApiDocTextClient pantheonApiDocTextClient, IPantheonApiSubjectClient pantheonApiSubjectClient
            , IPantheonApiDepartmentClient pantheonApiDepartmentClient, IPantheonApiTaxClient pantheonApiTaxClient,
            IPantheonApiSetPayRefTemplateClient pantheonApiSetPayRefTemplateClient, IPantheonApiMeasurementUnitClient pantheonApiMeasurementUnitClient,
            IPantheonApiDeliveryTypeClient pantheonApiDeliveryTypeClient,
            IPantheonApiTheMoveClient pantheonApiTheMoveClient, IPantheonApiTPaReportsClient pantheonApiTPaReportsClient,
            IPantheonApiSetParam2Client pantheonApiSetParam2Client, IPantheonApiSetParamClient pantheonApiSetParamClient, IPantheonApiSysParamPrimCurrClient pantheonApiSysParamPrimCurrClient,
            IPantheonApiDocumentTypeClient documentTypeClient, IPantheonApiSubjectContactClient pantheonApiSubjectContactClient)
            : base(authInfo)
        {
            _casesService = casesService;
            _caseEventService = caseEventService;
            _subjectService = subjectService;
            _pantheonApiCountryClient = pantheonApiCountryClient;
            _pantheonApiCurrencyClient = pantheonApiCurrencyClient;
            _pantheonApiPaymentMethodClient = pantheonApiPaymentMethodClient;
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiSettingsClient = pantheonApiSettingsClient;
            _pantheonApiCaseDocumentsClient = pantheonApiCaseDocumentsClient;
            _pantheonApiUserClient = pantheonApiUserClient;
            _pantheonApiDocTypeStatusClient = pantheonApiDocTypeStatusClient;
            _pantheonApiCasesClient = pantheonApiCasesClient;
            _employeesService = employeesService;
            _pantheonApiDocumentClient = pantheonApiDocumentClient;
            _pantheonApiFileClient = pantheonApiFileClient;
            _pantheonApiCostDrvClient = pantheonApiCostDrvClient;
            _pantheonApiUsersClient = pantheonApiUsersClient;
            _performedTasksService = performedTasksService;
            _pantheonApiDocTextClient = pantheonApiDocTextClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiDepartmentClient = pantheonApiDepartmentClient;
            _pantheonApiTaxClient = pantheonApiTaxClient;
            _pantheonApiSetPayRefTemplateClient = pantheonApiSetPayRefTemplateClient;
            _pantheonApiMeasurementUnitClient = pantheonApiMeasurementUnitClient;
            _pantheonApiDeliveryTypeClient = pantheonApiDeliveryTypeClient;
            _pantheonApiTheMoveClient = pantheonApiTheMoveClient;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
            _pantheonApiSetParam2Client = pantheonApiSetParam2Client;
            _pantheonApiSetParamClient = pantheonApiSetParamClient;
            _pantheonApiSysParamPrimCurrClient = pantheonApiSysParamPrimCurrClient;
            _documentTypeClient = documentTypeClient;
            _pantheonApiSubjectContactClient = pantheonApiSubjectContactClient;
        }

        // GET: Cases
        public async Task<ActionResult> Index()
        {
            // The grid filter gets every status the service returns, inactive ones included. The
            // Create form instead keeps only those with AcActive "T".
            var model = new CasesGridFilterModel
            {
                Statuses = await _casesService.GetCaseStatuses()
            };

            return View(model);
        }

        /// <summary>
        /// parentCase is optional and is only copied into the model, so the same form serves both
        /// top-level cases and subcases.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> Create(string parentCase = null)
        {
            // The system parameters give the labels shown for the three price fields (Price1Text
            // to Price3Text) on the form.
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            // The primary currency's Key becomes the default currency of the new case, converted
            // to string for the CostDrvTmAdditionalFields.Currency field.
            var primCurrency = await _casesService.GetPrimCurrency();
            var docTypes = await _pantheonApiDocumentTypeClient.GetPerformedTasksDocTypes(CurrentUser.PantheonWebApiToken);
            var serviceItems = await _performedTasksService.GetServiceItems();
            var caseStatuses = await _casesService.GetCaseStatuses();
            // The new case starts with the current user as responsible person and the primary
            // currency preselected. Its status choices are narrowed to active ones: a status with
            // AcActive "F" is left out.
            CreateCaseModel model = new CreateCaseModel
            {
                CaseFilters = new CasesGridFilterModel() { Statuses = caseStatuses.Where(x => x.AcActive == "T").ToList() },
                PaCostDrv = new PaCostDrv
                {
                    ResponsiblePersonId = CurrentUser.Id,
                    CostDrvTmAdditionalFields = new PaCostDrvTm
                    {
                        Currency = primCurrency.Key.ToString()
                    }
                },
                ParentCase = parentCase,
                Price1Text = sysParam.Price1,
                Price2Text = sysParam.Price2,
                Price3Text = sysParam.Price3
            };
            // Countries are fetched once and mapped twice: into DropdownModel items sorted by Id
            // for the prefix SelectList, and into CountryDropdownViewModel items for the country
            // picker.
            var paCountries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var countryList = Mapper.Map<List<DropdownModel>>(paCountries);
            ViewBag.Prefixes = new SelectList(countryList.OrderBy(x => x.Id), "Id", "Name");
            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(paCountries);
            ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();
            // Each currency becomes a list item whose value is the code and whose text joins code
            // and name. For example, Currency "EUR" with Name "Euro" gives the text "EUR - Euro".
            ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem() { Value = s.Currency, Text = s.Currency + " - " + s.Name });
            ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken);
            // Workers come from the employee service, while Users come from the TPa users endpoint
            // of the Pantheon API. They are two separate lists mapped to the same DropdownModel
            // shape.
            ViewBag.Workers = Mapper.Map<List<DropdownModel>>(await _employeesService.GetAllEmployees());
            ViewBag.Users = Mapper.Map<List<DropdownModel>>(await _pantheonApiUsersClient.GetTPaUsers(CurrentUser.PantheonWebApiToken));
            ViewBag.ServiceItems = serviceItems;
            ViewBag.DocumentTypes = docTypes;
            // All lookups above are awaited one after another, so the page's load time is the sum
            // of every call.
            return View(model);
        }

        /// <summary>
        /// The posted PaCostDrv is passed to the service as-is. The PaCostDrv the service returns,
        /// not the posted one, decides where the user goes next.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> Create(CreateCaseModel request)
        {
            var paCostDrv = await _casesService.CreateAsync(request.PaCostDrv);
            // A non-empty SuprCostDrv on the saved case marks it as a subcase. For example,
            // SuprCostDrv "C-100" leads to Subcases with superCaseNumber "C-100". Null or empty
            // falls through to Index.
            if (!String.IsNullOrEmpty(paCostDrv.SuprCostDrv))
            {
                return RedirectToAction("Subcases", new { superCaseNumber = paCostDrv.SuprCostDrv });
            }
            // Index declares no parameters, so code and suprCostDrv travel only as query-string
            // entries on the redirect URL.
            return RedirectToAction("Index", new { code = paCostDrv.CostDrv, suprCostDrv = paCostDrv.SuprCostDrv });
        }

        /// <summary>
        /// Called by GET, so the JsonResult needs AllowGet; MVC refuses to return JSON to GET
        /// requests without it. The client reads the service's answer from the NumberIsDuplicated
        /// property.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> CheckIfCaseNumberExists(string caseNumber)
        {
            var response = await _casesService.CheckIfCaseNumberExists(caseNumber);
            return Json(new { NumberIsDuplicated = response }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// AutoMapper turns the grid filter into a CaseListRequest. Both the mapped request and the
        /// original filter go to the service, which returns rows in a DataTablesResponse. This
        /// action is POST-only, so Json needs no AllowGet.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> CasesList(CasesGridFilterModel filterModel)
        {
            var request = Mapper.Map<CaseListRequest>(filterModel);
            DataTablesResponse<PaCostDrv> model = await _casesService.GetCasesAsync(request, filterModel);

            return Json(model);
        }

        /// <summary>
        /// Results are serialised with Newtonsoft and returned as a plain string, not a JsonResult,
        /// so this GET action needs no AllowGet. An omitted searchTerm is sent to the service as an
        /// empty string.
        /// </summary>
        [HttpGet]
        public async Task<string> SubjectDropdownValues(string searchTerm = "")
        {
            var results = await _subjectService.SubjectDropdownValues(searchTerm, true);
            return JsonConvert.SerializeObject(results);
        }

        /// <summary>
        /// Same pattern as SubjectDropdownValues, but it calls the service method used for choosing
        /// case participants. The same true flag is passed as its second argument.
        /// </summary>
        [HttpGet]
        public async Task<string> SubjectDropdownValuesForCaseParticipants(string searchTerm = "")
        {
            var results = await _subjectService.SubjectDropdownValuesForCaseParticipants(searchTerm, true);
            return JsonConvert.SerializeObject(results);
        }

    }
}
