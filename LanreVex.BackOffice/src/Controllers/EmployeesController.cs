/*
 * Backs the back-office employee screens. The GET pages for the list, create and edit mostly send
 * a permanent redirect to URLs built by SeltatixUiRedirectHelper. The POST create and edit actions
 * validate the submitted model, refill every dropdown the Create view needs and write the employee
 * through the Pantheon employee client. After that write they push the selected person statuses
 * and active leaders as separate calls. The remaining actions are small lookups that return JSON
 * or a Newtonsoft-serialized string for dropdowns, checks and a payroll PDF. Each Pantheon call
 * authenticates with CurrentUser.PantheonWebApiToken, and _authInfo and CheckPermissions are
 * inherited from the base class.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.PdfReports;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using static LanreVex_Data.Localizations.Localizer;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Derives from BaseEmlpoyeesController, which supplies _authInfo, CurrentUser and
    /// CheckPermissions; a non-null result from CheckPermissions is returned at once to stop the
    /// action.
    /// </summary>
    [SiteHelp(HelpId = "1000000296", ExampleHelpId = "1000003263")]
    public class EmployeesController : BaseEmlpoyeesController
    {
        private readonly IPantheonApiEmployeeClient _pantheonApiEmployeeClient;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiPrsnStatusClient _pantheonApiPrsnStatusClient;
        private readonly IPantheonApiDepartmentClient _pantheonApiDepartmentClient;
        private readonly IVehiclesService _vehicleService;
        private readonly IEmployeesService _employeesService;
        private readonly IEventHandlerService _eventHandlerService;
        private readonly IPantheonApiHelper _pantheonApiHelper;
        private readonly IPantheonApiPostClient _pantheonApiPostClient;
        private readonly IWorkBookService _workBookService;

        /// <summary>
        /// authInfo and employeesService are handed to the base constructor as well as being kept
        /// here, so the base permission checks and this controller's calls use the same service
        /// instance.
        /// </summary>
        public EmployeesController(
            IAuthInfo authInfo,
            IPantheonApiEmployeeClient pantheonApiEmployeeClient,
            IPantheonApiCountryClient pantheonApiCountryClient,
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IPantheonApiPrsnStatusClient pantheonApiPrsnStatusClient,
            IPantheonApiDepartmentClient pantheonApiDepartmentClient,
            IVehiclesService vehiclesService,
            IEmployeesService employeesService,
            IEventHandlerService exceptionHandlerService,
            IPantheonApiHelper pantheonApiHelper,
            IPantheonApiPostClient pantheonApiPostClient,
            IWorkBookService workBookService) : base(authInfo, employeesService)
        {
            _pantheonApiEmployeeClient = pantheonApiEmployeeClient;
            _pantheonApiCountryClient = pantheonApiCountryClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiPrsnStatusClient = pantheonApiPrsnStatusClient;
            _pantheonApiDepartmentClient = pantheonApiDepartmentClient;
            _vehicleService = vehiclesService;
            _employeesService = employeesService;
            _eventHandlerService = exceptionHandlerService;
            _pantheonApiHelper = pantheonApiHelper;
            _pantheonApiPostClient = pantheonApiPostClient;
            _workBookService = workBookService;
        }
        
        /// <summary>
        /// Nothing here is awaited; the method is async only to fit the Task return type.
        /// </summary>
        public async Task<ActionResult> Index()
        {
            // A user holding the GR_WR granule gets the no-permissions view; anyone else is
            // permanently redirected to the employees index URL from SeltatixUiRedirectHelper.
            if (_authInfo.HasGranule("GR_WR"))
            {
                return View("~/Views/Account/NoPermissions.cshtml");
            }
            return RedirectPermanent(SeltatixUiRedirectHelper.EmployeesIndex());
        }

        [HttpPost]
        public async Task<JsonResult> EmployeesList(EmployeesGridFilterModel filterModel)
        {
            // AutoMapper turns the grid filter into a paged request, and SetFilteringData then
            // adds filtering values read from the raw HTTP request.
            var request = Mapper.Map<EmployeePagedRequest>(filterModel).SetFilteringData(Request);
            var data = await _pantheonApiEmployeeClient.GetAsync(CurrentUser.PantheonWebApiToken, request);

            // The Pantheon result is reshaped into the DataTables response format, with each
            // PaEmployee projected to an EmployeesGridData row.
            var response = data.GenerateDataTablesResponse<PaEmployee, EmployeesGridData>(filterModel, null);

            // DenyGet means this JSON is only served to the POST request the attribute allows.
            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> GetEmployeesSideContent(EmployeesGridFilterModel filterModel)
        {
            var request = Mapper.Map<EmployeePagedRequest>(filterModel).SetFilteringData(Request);
            // Uses the same request mapping as EmployeesList but a different Pantheon endpoint, so
            // the side panel and the grid share one filter model.
            var data = await _pantheonApiEmployeeClient.GetEmployeesSideContent(CurrentUser.PantheonWebApiToken, request);

            var response = data.GenerateDataTablesResponse<PaEmployee, EmployeesGridData>(filterModel, null);

            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        [RedirectAuthorize(Roles = "HRKE,HRKEDELAVCI")]
        [SiteHelp(HelpId = "1000000813", ExampleHelpId = "1000003067")]
        public async Task<ActionResult> Create()
        {
            // The create form itself is no longer rendered here; the role check in the attribute
            // runs before the redirect.
            return RedirectPermanent(SeltatixUiRedirectHelper.EmployeeCreate());
        }

        [HttpPost]
        public async Task<ActionResult> Create(EmployeeCreateViewModel model, bool redirectToCreate = false, bool redirectToUserCreate = false)
        {
            ViewBag.editMode = false;
            // Under the CM license, if five or more employees are already active, a new employee
            // submitted as active is quietly saved as inactive instead of being rejected. For
            // example, with 5 active employees the count check passes and model.Active becomes
            // false.
            if (CurrentUser.LicenseType() == LicenseTypes.LicenseType.CM && await _employeesService.GetActiveEmployeesCount() >= 5 && model.Active)
            {
                model.Active = false;
            }

            // Errors from both validation passes and the two duplicate checks below all collect in
            // ModelState, which is only inspected after the dropdowns are filled.
            this.ValidateEmployeeCreateInstance(model);

            await AdditionalEmployeeValidations(model);

            // A worker code that already resolves to an employee is reported on the Worker field.
            if (await _employeesService.GetById(model.Worker) != null)
            {
                ModelState.AddModelError("Worker", Loc.EmployeeAlreadyExists);
            }

            if(await _pantheonApiEmployeeClient.CheckIfWorkerRegNoExists(CurrentUser.PantheonWebApiToken, model.RegNo))
            {
                ModelState.AddModelError("RegNo", $"{Loc.RegistrationNumber} {Loc.AlreadyExists}");
            }

            // The country, status, citizenship and religion lists are rebuilt on every post
            // because the Create view needs them whenever it is re-rendered with errors.
            var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var statuses = await _pantheonApiPrsnStatusClient.GetAsync(CurrentUser.PantheonWebApiToken);
            // Only countries with a non-empty Citizenship value appear in the citizenship
            // dropdown, which is keyed by country name.
            var citizenships = countries.Where(x => !string.IsNullOrEmpty(x.Citizenship)).ToList();
            var religions = ReligionHelper.GetReligions();

            model.PrsnStatuses = new SelectList(statuses, "Name", "Name");
            model.Citizenships = new SelectList(citizenships, "Country","Citizenship");

            model.Countries = new SelectList(countries, "Country", "Country");
            model.Religions = new SelectList(religions, "Key", "Value");
            // Holiday localizations are the ISO codes of all countries, not only those with a
            // citizenship.
            model.HolidayLocalizations = countries.Select(x => x.ISOCode).ToList();

            model.EmployeeCreateFilterData = await _employeesService.GetFilterCreateData();

            // The view and the later status and leader updates expect non-null lists, so a form
            // that posted none gets empty lists.
            if (model.SelectedStatuses == null)
            {
                model.SelectedStatuses = new List<string>();
            }

            if (model.ActiveLeaders == null)
            {
                model.ActiveLeaders = new List<string>();
            }

            ViewBag.Departments = AutoMapper.Mapper.Map<List<DropdownModel>>(await _pantheonApiDepartmentClient.GetAsync(CurrentUser.PantheonWebApiToken));

            if (!ModelState.IsValid)
            {
                ViewBag.editMode = false;
                ViewBag.modelValid = false;
                return View("Create", model);
            }

            // PaEmployee stores Active as the strings "T" and "F", so the boolean is converted
            // after mapping.
            var employee = Mapper.Map<PaEmployee>(model);
            employee.Active = model.Active ? "T" : "F";

            var worker = await _pantheonApiEmployeeClient.Create(CurrentUser.PantheonWebApiToken, employee);

            // A null result from the create call re-shows the form with a general error on the
            // Worker field, and statuses and leaders are not written.
            if (worker == null)
            {
                ViewBag.modelValid = false;
                ModelState.AddModelError("Worker", Loc.ErrorWhileCreatingEmployee);
                return View("Create", model);
            }

            if (model.Leaders == null)
            {
                model.Leaders = new List<string>();
            }
            // Statuses and active leaders are keyed by the worker code from the form and are only
            // sent after the employee exists.
            await _pantheonApiPrsnStatusClient.Update(CurrentUser.PantheonWebApiToken, model.Worker, model.SelectedStatuses);
            await _pantheonApiEmployeeClient.UpdateLeaders(CurrentUser.PantheonWebApiToken, model.Worker, model.ActiveLeaders);

            // The user-creation redirect takes priority over redirectToCreate, and without either
            // flag the new employee opens in Edit.
            if (redirectToUserCreate)
            {
                return RedirectToAction("Index", "Users", new { worker = worker.Worker });
            }

            if (redirectToCreate)
            {
                return RedirectToAction("Create");
            }
            return RedirectToAction("Edit", new { id = model.Worker });
        }

        [HttpGet]
        [RedirectPersonalMap()]
        [SiteHelp(HelpId = "1000000813", ExampleHelpId = "1000003067")]
        public async Task<ActionResult> Edit(string id)
        {
            // An empty id means the current user's own record, taken from their worker code.
            if (string.IsNullOrEmpty(id))
            {
                id = _authInfo.WorkerCode();
            }
            var result = CheckPermissions(id);

            if (result != null)
            {
                return result;
            }

            // When no employee exists for the id the user is sent back to the index instead of to
            // the edit page.
            var data = await _employeesService.GetById(id);
            if (data == null)
            {
                // ако нема податоци за employee (ne преглдува сопствен дета), го врати на индекс (list of employees)
                return RedirectToAction("Index");
              
            }

            // An existing employee is opened on the edit URL that SeltatixUiRedirectHelper builds.
            return RedirectPermanent(SeltatixUiRedirectHelper.EmployeeEdit(id));
        }

        [HttpPost]
        public async Task<ActionResult> Edit(EmployeeCreateViewModel model, bool redirectToCreate = false)
        {
            // The permission check runs before any validation or data loading, so a refused user
            // triggers no Pantheon calls.
            var permissionResult = CheckPermissions(model.Worker);

            if (permissionResult != null)
            {
                return permissionResult;
            }

            ViewBag.editMode = true;

            if(CurrentUser.LicenseType() == LicenseTypes.LicenseType.CM)
            {
                // Under the CM license the edited worker's code is passed to the active count, and
                // at 5 or more an edit that sets the employee active is saved as inactive.
                int cnt = await _employeesService.GetActiveEmployeesCount(model.Worker);
                if (cnt >= 5 && model.Active)
                {
                    model.Active = false;
                }
            }

            this.ValidateEmployeeCreateInstance(model);

            await AdditionalEmployeeValidations(model);
            var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var statuses = await _pantheonApiPrsnStatusClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var citizenships = countries.Where(x => !string.IsNullOrEmpty(x.Citizenship)).ToList();
            var religions = ReligionHelper.GetReligions();
            // A blank country placed at index 0 gives the citizenship dropdown an empty choice,
            // selected by the "" value below; the Create action does not add it.
            citizenships.Insert(0, new PaCountry { Citizenship = "", Country = "", Currency = "", ISOCode = "", VATCodePrefix = "" });

            model.Citizenships = new SelectList(citizenships, "Country", "Citizenship", "");

            model.Countries = new SelectList(countries, "Country", "Country");
            model.PrsnStatuses = new SelectList(statuses, "Name", "Name");
            model.Religions = new SelectList(religions, "Key", "Value");
            model.HolidayLocalizations = countries.Select(x => x.ISOCode).ToList();

            model.EmployeeCreateFilterData = await _employeesService.GetFilterCreateData();

            // Only the edit path loads work-book experience for the worker.
            model.EmployeeWorkBookData = await _workBookService.GetWorkerExperiences(model.Worker);

            if (model.SelectedStatuses == null)
            {
                model.SelectedStatuses = new List<string>();
            }

            if (model.ActiveLeaders == null)
            {
                model.ActiveLeaders = new List<string>();
            }

            ViewBag.Departments = AutoMapper.Mapper.Map<List<DropdownModel>>(await _pantheonApiDepartmentClient.GetAsync(CurrentUser.PantheonWebApiToken));

            if (ModelState.IsValid)
            {
                var employee = Mapper.Map<PaEmployee>(model);
                employee.Active = model.Active ? "T" : "F";
                // IsCompanyVehicle and BirthCity are copied again after mapping, so the values
                // from the model are the ones sent to the update.
                employee.IsCompanyVehicle = model.IsCompanyVehicle;
                employee.BirthCity = model.BirthCity;

                var worker = await _pantheonApiEmployeeClient.Update(CurrentUser.PantheonWebApiToken, employee);

                // An empty string back from the update throws with the localized message, and
                // statuses and leaders are then left as they were.
                if (string.IsNullOrEmpty(worker))
                {
                    throw new System.Exception(Loc.ErrorWhileUpdatingEmployee);
                }
                
                if (model.Leaders == null)
                {
                    model.Leaders = new List<string>();
                }

                if (model.ActiveLeaders == null)
                {
                    model.ActiveLeaders = new List<string>();
                }

                await _pantheonApiPrsnStatusClient.Update(CurrentUser.PantheonWebApiToken, model.Worker, model.SelectedStatuses);
                await _pantheonApiEmployeeClient.UpdateLeaders(CurrentUser.PantheonWebApiToken, model.Worker, model.ActiveLeaders);
            }
            else
            {
                // Invalid edits re-render the shared Create view; ViewBag.editMode set above tells
                // it which mode it is in.
                return View("Create", model); ;
            }
            // After a successful save the user is sent to a new create form if asked, otherwise
            // back to this employee's edit page.
            if (redirectToCreate)
            {
                return RedirectToAction("Create");
            }
            return RedirectToAction("Edit", new { id = model.Worker });
        }

        [HttpGet]
        public async Task<JsonResult> GetCompanyVehicle(string registrationNumber)
        {
            var companyVehicle = await _vehicleService.GetVehicleByRegNoAsync(registrationNumber);

            // The vehicle is only returned when it is flagged as a company car; otherwise the JSON
            // body is null.
            if (!(bool)companyVehicle.IsCompanyCar)
            {
                companyVehicle = null;
            }

            return Json(companyVehicle, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<ActionResult> GetEmployeePayroll(string ackey, string worker, string doctypes)
        {
            // The salary request combines the document key, the worker and the document types, and
            // the response is mapped to the report view model that feeds the PDF generator.
            var score = Mapper.Map<EmployeePayrollReportViewModel>(await _pantheonApiEmployeeClient.GetSalaryAsync(CurrentUser.PantheonWebApiToken, new PaEmployeeSalaryRequest { AcKey = ackey, Worker = worker, DocTypes = doctypes }));

            var data = EmployeePayroll.Generate(score);
            // When the generator gives no bytes the action returns null instead of a file.
            if (data == null)
            {
                return null;
            }

            var result = new FileContentResult(data, "application/pdf");
            if(Response != null)
            {
                // The inline disposition lets the browser show the PDF, named from the worker
                // code, in place instead of downloading it.
                Response.Headers.Add("Content-Disposition", "inline; filename=EmployeePayroll_" + worker + ".pdf");
            }

            return result;
        }

        [HttpGet]
        public async Task<JsonResult> GetCitizenship(string country)
        {
            var c = await _pantheonApiCountryClient.GetCitizenshipsByCountryAsync(CurrentUser.PantheonWebApiToken, country);

            // Only the first matching country is returned as a small country and citizenship
            // object; a null client result gives JSON null.
            var data = c?.Select(s => new { country = s.Country, citizenship = s.Citizenship }).FirstOrDefault();

            return Json(data, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<string> CheckUserStatus(string worker)
        {
            // The employee service's status string is returned as the raw response body.
            return await _employeesService.CheckUserStatus(worker);
        }

        [HttpPost]
        public async Task<JsonResult> Delete(string[] keys, bool isSubjectConfirmed)
        {
            var messages = new List<string>();

            // Each key is URL-decoded and deleted in its own call, so the response holds one
            // message per key in the order the keys were sent.
            foreach (var key in keys)
            {
                var id = Server.UrlDecode(key);
                var employeeFullName = await _employeesService.GetEmployeeFullName(id);

                // isSubjectConfirmed is passed in the delete URL path next to the employee id.
                var deleteEmployeeStatus = await _pantheonApiHelper.DeleteAsync<EmployeDeleteStatus>(
                    CurrentUser.PantheonWebApiToken,
                    $"/Employee/{id}/{isSubjectConfirmed}");

                var message = string.Empty;

                if(deleteEmployeeStatus.IsStatusOK)
                {
                    // The employee's full name is used when one is found, otherwise the id.
                    message = $"{(string.IsNullOrEmpty(employeeFullName) ? id : employeeFullName)} {Loc.EmployeeIsDeleted}";
                }
                else if(!deleteEmployeeStatus.IsException)
                {
                    // When the delete is refused without an exception, Data lists the document
                    // keys the employee is still linked to, each formatted and joined with commas
                    // into the message.
                    var message_data = string.Join(", ", deleteEmployeeStatus.Data.Select(s => InvoiceHelper.FormatAcKey(s)));
                    message = string.Format(Loc.EmployeeIsAssignedMessage, (string.IsNullOrEmpty(employeeFullName) ? id : employeeFullName), message_data);
                }
                else if(deleteEmployeeStatus.IsException)
                {
                    // A delete that ended in an exception gets a generic cannot-be-deleted
                    // message.
                    message = $"{(string.IsNullOrEmpty(employeeFullName) ? id : employeeFullName)} - {Loc.EmployeeCannotBeDeletedMessage}";
                }

                messages.Add(message);
            }

            return Json(messages, JsonRequestBehavior.AllowGet);
        }

        private async Task AdditionalEmployeeValidations(EmployeeCreateViewModel model)
        {
            // The tax id must have exactly the length the service reports; for example, with a
            // length of 13 a 12-character tax id gets the RequiredLength error showing 13. An
            // empty tax id skips this and the later tax checks.
            int taxIdLength = _employeesService.GetTaxIdLength();
            if (!string.IsNullOrEmpty(model.TaxId) && model.TaxId.Length != taxIdLength)
            {
                ModelState.AddModelError("TaxId", string.Format(Loc.RequiredLength, taxIdLength));
            }

            // alreadyExists is reused for both uniqueness checks; it starts as "a value was
            // entered" and is replaced by the service answer only then.
            var alreadyExists = !string.IsNullOrEmpty(model.TaxId) ;

            if (alreadyExists)
            {
                // SubjectToIgnore excludes the employee's own record, so an edit that keeps its
                // tax id is not reported as a duplicate.
                alreadyExists = await _pantheonApiSubjectClient.CheckIfVATExists(CurrentUser.PantheonWebApiToken, new VATCheckRequest { VAT = model.TaxId, SubjectToIgnore = model.Worker });
            }

            if (alreadyExists)
            {
                ModelState.AddModelError("TaxId", $"{Loc.TaxNo} {Loc.AlreadyExists}");
            }

            alreadyExists = !string.IsNullOrEmpty(model.IdentificationNumber);

            if (alreadyExists)
            {
                // PrsnToIgnore works the same way for the personal identification number.
                alreadyExists = await _pantheonApiEmployeeClient.CheckIfPersonalIdentificationNumberExists(
                    CurrentUser.PantheonWebApiToken, 
                    new IdentificationNumberCheckRequest { IdentificationNumber = model.IdentificationNumber, PrsnToIgnore = model.Worker });
            }

            if (alreadyExists)
            {
                ModelState.AddModelError("IdentificationNumber", $"{Loc.IdentificationNumber} {Loc.AlreadyExists}");
            }


            if (!string.IsNullOrEmpty(model.IdentificationNumber))
            {
                // The service answers with a one-letter code: L for length, N for non-digits, C
                // for a control digit and D for the date part. Any other code adds no error, and
                // these errors can sit beside the duplicate error on the same field.
                string identificationNumberValidation = await _employeesService.GetIdentificationNumberValidation(model.IdentificationNumber);
                
                if (identificationNumberValidation == "L")
                {
                    ModelState.AddModelError("IdentificationNumber", $"{Loc.RegNumLengthIncorrectError}");
                }
                if (identificationNumberValidation == "N")
                {
                    ModelState.AddModelError("IdentificationNumber", $"{Loc.RegNumOnlyNumbersError}");
                }
                if (identificationNumberValidation == "C")
                {
                    ModelState.AddModelError("IdentificationNumber", $"{Loc.RegNumControlNumError}");
                }
                if (identificationNumberValidation == "D")
                {
                    ModelState.AddModelError("IdentificationNumber", $"{Loc.RegNumDateError}");
                }
            }


            if (!string.IsNullOrEmpty(model.TaxId))
            {
                // The tax id format check runs even when a length or duplicate error was already
                // added, so one field can carry several messages.
                if (!(await _employeesService.GetVATValidation(model.TaxId)))
                {
                    ModelState.AddModelError("TaxId", $"{Loc.WrongTaxNumber}");
                }
            }
        }

        [HttpPost]
        public async Task<ActionResult> ChangeProfilePhoto(EmployeeProfileImage model)
        {
            // After the photo is stored the user returns to the edit page of the worker named in
            // the upload model.
            await _employeesService.UploadProfilePhoto(model);
            return RedirectToAction("Edit", new { id = model.WorkerId });
        }

        [HttpPost]
        public async Task<ActionResult> SaveContactData(EmployeeContactData model)
        {
            List<string> errors = new List<string>();

            // Every residence's post code is looked up in Pantheon, and codes that are not found
            // are gathered instead of stopping at the first one.
            foreach(PersonResidence residence in model.Residences)
            {
                var post = await _pantheonApiPostClient.GetByIdAsync(CurrentUser.PantheonWebApiToken,
                    new GetByIdRequest() { Id = residence.Post });

                if (post == null)
                {
                    errors.Add(residence.Post);
                }
            }
            // If any code is unknown nothing is saved and a JSON failure listing those codes is
            // returned; a valid save answers with a redirect instead.
            if(errors.Count > 0)
            {
                return Json(new { isSuccess = false, PostErrors = errors } );
            }

            await _employeesService.SaveContactData(model);
            return RedirectToAction("Edit", new { id = model.WorkerCodeId });
        }

        protected override void OnException(ExceptionContext filterContext)
        {
        }

        [HttpGet]
        public async Task<string> EmployeeDropDownValues(string searchTerm = "", string filterBy= "", bool isMobile = false)
        {
            var data = await _employeesService.EmployeeDropDownValues(searchTerm, filterBy, isMobile);
            // The data is serialized with Newtonsoft and returned as a plain string instead of a
            // JsonResult.
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(data);
            return json;

        }

        [HttpGet]
        public async Task<string> VehiclesDropdownValues(string searchTerm, string filterBy)
        {
            var data = await _vehicleService.VehiclesDropdownValues(searchTerm, filterBy);
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(data);
            return json;
        }

        public async Task<string> GetEmployeeAdditionalInfoAsync(string uid)
        {
            // The service lookup by uid is serialized with Newtonsoft and returned as a plain
            // string.
            return Newtonsoft.Json.JsonConvert.SerializeObject(await _employeesService.GetEmployeeUIDAsync(uid));
        }
        
        public async Task<JsonResult> GetEmployeeID()
        {
            var seltatixAutoIDs = await _employeesService.GetAutoID();

            return Json(seltatixAutoIDs, JsonRequestBehavior.AllowGet);
        }
        
        public async Task<JsonResult> GetEmployeeStatuses()
        {
            var statuses = await _pantheonApiPrsnStatusClient.GetAsync(CurrentUser.PantheonWebApiToken);
            // Statuses are shaped as id and text pairs, both set to the status name.
            return Json(statuses.Select(x => new { id = x.Name, text = x.Name }), JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetNameConfiguration()
        {
            var prettyName = await _employeesService.GetNameConfiguration();
            return Json(prettyName, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetJobs(string searchTerm)
        {
            var jobs = await _employeesService.FilterJobs(searchTerm);
            // Jobs are offered as id and text pairs built from each job's acName.
            return Json(jobs.Select(x => new { id = x.acName, text = x.acName }), JsonRequestBehavior.AllowGet);
        }

        public async Task<string> GetDepartment(string jobId)
        {
            // The job id is added to the query string, and whatever object comes back is returned
            // through ToString.
            var department = await _pantheonApiHelper.GetAsync<object>(CurrentUser.PantheonWebApiToken, "/v1/Employees/GetJobDepartment?jobId=" + jobId);
            return department.ToString();
        }

        /// <summary>
        /// OverrideAuthorization makes MVC skip authorization filters from higher scopes, so only
        /// the roles and granule on this action apply.
        /// </summary>
        [RedirectAuthorize(Roles = "HRKE,HRKEDELAVCISS", Granules = "GR_TO")]
        [OverrideAuthorization]
        public async Task<JsonResult> GetDepartments(string searchTerm)
        {
            var departments = await _employeesService.FilterDepartments(searchTerm);
            
            // Departments are sorted by AcName2, but both id and text are NazivWhere.
            return Json(departments.OrderBy(x => x.AcName2).Select(x => new { id = x.NazivWhere, text = x.NazivWhere }), JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetCountries(string searchTerm)
        {
            // The search term is added to the path, and the results are offered with the ISO code
            // as both id and text.
            var countries = await _pantheonApiHelper.GetAsync<IEnumerable<PaCountry>>(CurrentUser.PantheonWebApiToken, "/Country/FilterISOCode/" + searchTerm);
            return Json(countries.Select(x => new { id = x.ISOCode, text = x.ISOCode }), JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetCountriesFull(string searchTerm)
        {
            // This variant goes through the country client and uses the country name as both id
            // and text.
            var countries = await _pantheonApiCountryClient.GetCountryAsync(CurrentUser.PantheonWebApiToken, searchTerm);
            return Json(countries.Select(x => new {id = x.Country, text = x.Country }), JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetCountryByPost(string id)
        {
            // The post id is added to the path of the country-by-post lookup.
            var country = await _pantheonApiHelper.GetAsync<PaCountry>(CurrentUser.PantheonWebApiToken, "/Country/GetByPost/" + id);
            return Json(country, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public JsonResult GetContactTypes(string searchTerm)
        {
            var contactTypes = SubjectContactHelper.GetContactTypes();
            // The contact types come from SubjectContactHelper and are filtered by the search term
            // when converted to Select2 items.
            return Json(Select2Helper.ToSelect2DropdownItems(contactTypes, searchTerm), JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public JsonResult GetResidenceTypes(string searchTerm)
        {
            // The two residence types use the enum names as keys and localized labels as text.
            var residenceTypes = Select2Helper.ToSelect2DropdownItems(new List<LookupItemResponse> {
                new LookupItemResponse(ResidenceType.Permanent.ToString(), Loc.Permanent),
                new LookupItemResponse(ResidenceType.Temporary.ToString(), Loc.Temporary)
            }, searchTerm, false);

            return Json(residenceTypes, JsonRequestBehavior.AllowGet);
        }
        
        [HttpGet]
        public async Task<int> GetActiveEmployeesCount(string acWorker = null)
        {
            // A null acWorker is passed straight to the service count.
            return await _employeesService.GetActiveEmployeesCount(acWorker);
        }

        [HttpGet]
        public async Task<bool> CheckEmployeeHasRecord(string acWorker)
        {
            return await _employeesService.CheckEmployeeHasRecord(acWorker);
        }

        [HttpGet]
        public async Task<ActionResult> GetWorkerContact(string worker)
        {
            // A missing contact gives an object with isSuccess false instead of JSON null.
            var result = await _employeesService.GetWorkerContact(worker);
            if(result != null)
            {
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            return Json(new { isSuccess = false }, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> UserExistsForWorker(string worker)
        {
            var result = await _employeesService.UserExistsForWorker(worker);
            
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
