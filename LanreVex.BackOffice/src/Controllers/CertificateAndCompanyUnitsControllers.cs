/*
 * Back-office MVC controllers for signing certificates and company units (fiscal work places).
 * Most actions pass the current user's Pantheon web API token to an injected client and turn the
 * reply into a view, a redirect or JSON. Grid endpoints map a filter model to a paged request,
 * enrich it from the HTTP request and shape the reply for data tables. A certificate upload is
 * checked by opening the file as an X509Certificate2 with the given password before it is sent.
 * Company units are created and edited through one shared "Create" view, and registering a unit
 * needs a certificate that has not expired.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebClient.PantheonApi.Interfaces;
using static LanreVex_Data.Localizations.Localizer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using LanreVex.BackOffice.Enums;
using Code = SELTATIX.Contracts.Enums.Localization.Code;
using Encoding = System.Text.Encoding;

using UrlHelper = System.Web.Mvc.UrlHelper;

namespace LanreVex.BackOffice.Controllers
{
    public partial class CashRegisterController : SeltatixController
    {
    }

    /// <summary>
    /// Lists and uploads certificates and sets the default one through the fiscal work place
    /// client; only users in the SIFPROG role can reach it.
    /// </summary>
    [SiteHelp(HelpId = "1007420")]
    [Authorize(Roles = "SIFPROG")]
    public class CertificateController : Controller
    {
        private readonly IPantheonApiFiscalWorkPlaceClient _companyUnitClient;

        public CertificateController(IPantheonApiFiscalWorkPlaceClient companyUnitClient)
        {
            _companyUnitClient = companyUnitClient;
        }

        [HttpGet]
        public ActionResult Index()
        {
            return View(new BaseGridFilterModel());
        }

        [HttpPost]
        public async Task<JsonResult> CertificateList(GridColumnFilterModel filterModel)
        {
            // The filter model is mapped to a paged request, which is then given filtering data
            // read from the current HTTP request before the client sends it.
            var request = Mapper.Map<WebApi.Contracts.PagedRequest>(filterModel).SetFilteringData(Request);
            var result = await _companyUnitClient.GetCertificatesAsync(CurrentUser.PantheonWebApiToken, request);
            // Converts the PaCertificate page into CertificateGridData rows in the data tables
            // reply format, using the posted filter model.
            var dataTableResult = result.GenerateDataTablesResponse<WebApi.Contracts.PaCertificate, CertificateGridData>(filterModel);
            return Json(dataTableResult, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The action returns a plain bool rather than an ActionResult, so MVC writes it to the
        /// body as the text "True" or "False".
        /// </summary>
        [HttpPost]
        public async Task<bool> SetDefaultCertificate(int id)
        {
            var result = await _companyUnitClient.SetDefaultCertificateAsync(CurrentUser.PantheonWebApiToken, id);
            return result;
        }

        [HttpGet]
        public ActionResult Upload()
        {
            var model = new CertificateUploadViewModel();
            return View(model);
        }

        [HttpPost]
        public async Task<ActionResult> Upload(CertificateUploadViewModel model, HttpPostedFileBase file)
        {
            X509Certificate2 certificate = null;
            // The bytes are read once, up front, so the same array is both parsed here and later
            // sent unchanged as the request's File.
            var byteArray = HttpPostedFileHelper.ToByte(file);

            // The PAC rule applies only to the BA localization: the value is required there and
            // may have at most 15 characters. Other localizations pass whatever Pac was posted.
            if (CurrentUser.Localization == Code.BA)
            {
                if (string.IsNullOrEmpty(model.Pac))
                {
                    ModelState.AddModelError("Pac", Loc.RequiredInput);
                }
                else if (model.Pac.Length > 15)
                {
                    ModelState.AddModelError("Pac", string.Format(Loc.MaxLength, 15));
                }
            }

            if (file == null || file.ContentLength == 0)
            {
                ModelState.AddModelError("File", Loc.Required);
            }
            else
            {
                try
                {
                    // Opening the file with the password checks two things at once: that the file
                    // is a readable certificate and that the password unlocks it. If either check
                    // fails, the certificate stays null and a model error blocks the upload.
                    certificate = new X509Certificate2(byteArray, model.CertificatePassword);
                }
                catch (System.Security.Cryptography.CryptographicException ex)
                {
                    // Only the low 16 bits of HResult are compared. For example, 0x80070056 masks
                    // to 0x56, which is 86, so it is reported as a password error. Any other code
                    // becomes a generic file error.
                    if ((ex.HResult & 0xFFFF) == 86)
                    {
                        ModelState.AddModelError("CertificatePassword", Loc.PasswordOrCertificateIncorrect);
                    }
                    else
                    {
                        ModelState.AddModelError("File", "File error");
                    }
                }
            }

            // This point is reached with a non-null certificate, because a missing or empty file
            // and a failed load both add a model error.
            if (ModelState.IsValid)
            {
                // The mapper fills the request from the certificate's properties. The raw file,
                // the password and the PAC are then added so the server receives the original file
                // as well.
                var request = Mapper.Map<WebApi.Contracts.CertificateRequest>(certificate);
                request.File = byteArray;
                request.Password = model.CertificatePassword;
                request.Pac = model.Pac;
                var result = await _companyUnitClient.UploadCertificate(CurrentUser.PantheonWebApiToken, request);
                if (result != null && result.IsSuccessful)
                {
                    // After a successful upload, BA users return to the certificate list and all
                    // other users go to the company page.
                    if (CurrentUser.Localization == Code.BA)
                    {
                        return RedirectToAction("Index", "Certificate");
                    }

                    return RedirectToAction("Index", "Company");
                }

                // Errors returned by the API are shown under the File field. A null reply shows
                // only the general error text.
                ModelState.AddModelError("File", result != null ? result.Errors : Loc.Error);

            }
            // No model is passed, so the form refills only from the posted values and errors held
            // in ModelState.
            return View();
        }

        [HttpPost]
        public async Task<JsonResult> GetCertificatesTypeahead(string docType, string search)
        {
            var result = await _companyUnitClient.GetFilteredCertificates(CurrentUser.PantheonWebApiToken, search);
            var certificateTypeaheadModels = Mapper.Map<List<Models.Typeahead.CertificateTypeaheadViewModel>>(result);
            var headers = new
            {
                SerialNumber = Loc.SerialNumber, ValidTo = Loc.ValidTo, Name = Loc.Name, PAC = "pac"
            };

            // The localized column headings are attached only to the first item, so the client
            // must read them from element zero. A null or empty list is returned without headings.
            if (certificateTypeaheadModels != null && certificateTypeaheadModels.Any())
            {
                var data = certificateTypeaheadModels.First();
                data.Localization = headers;
            }

            return Json(certificateTypeaheadModels, JsonRequestBehavior.AllowGet);
        }
    }

    /// <summary>
    /// Manages company units: listing, creating, editing, registering, closing, checking the fiscal
    /// service connection, and removing them.
    /// </summary>
    [SiteHelp(HelpId = "1000001744",
        ExampleHelpId = "1000003456")]
    [Authorize(Roles = "SIFPROG")]
    public class CompanyUnitsController : Controller
    {
        private readonly IPantheonApiFiscalWorkPlaceClient _fiscalWorkPlaceClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiMunicipClient _pantheonApiMunicipClient;
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;

        public CompanyUnitsController(IPantheonApiFiscalWorkPlaceClient fiscalWorkPlaceClient, IPantheonApiSubjectClient pantheonApiSubjectClient, IPantheonApiMunicipClient pantheonApiMunicipClient, IPantheonApiCompanyDataClient pantheonApiCompanyDataClient)
        {
            _fiscalWorkPlaceClient = fiscalWorkPlaceClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiMunicipClient = pantheonApiMunicipClient;
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
        }

        public ActionResult Index(string search = "")
        {
            var filterModel = new CompanyUnitsFilterModel();

            this.ViewBag.ActiveStatuses = new SelectList(ActiveStatusHelper.Values, "Id", "Name");

            // The list opens filtered to active units only. A null or empty search becomes an
            // empty keyword string.
            filterModel.Status = ActiveStatusHelper.ActiveOnly.Id;
            filterModel.Keywords = !string.IsNullOrEmpty(search) ? search : string.Empty;

            return View(filterModel);
        }

        [HttpGet]
        [SiteHelp(HelpId = "1000001744", ExampleHelpId = "1000003457")]
        public ActionResult Create()
        {
            // A new unit starts active, with a blank mobile type and today's date (time removed)
            // as its start date.
            var model = new Contracts.DataContracts.CompanyUnitCreateData
            {
                MobileType = string.Empty,
                IsActive = true,
                StartDate = DateTime.Now.Date
            };

            return View(model);
        }

        [HttpPost]
        public async Task<ActionResult> Create(Contracts.DataContracts.CompanyUnitCreateData createCompanyUnitModel)
        {
            // The validator writes its errors into this controller's ModelState, which is checked
            // right after.
            CompanyUnitCreateViewModelValidatorExtension.ValidateCompanyUnitCreateInstance(this, createCompanyUnitModel);

            if (!(ModelState.IsValid))
            {
                return View("Create", createCompanyUnitModel);
            }

            // The posted Id is looked up first, and any existing unit with that Id stops the
            // insert with a duplicate code error.
            var currentWorkPlace = await _fiscalWorkPlaceClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, createCompanyUnitModel.Id);

            if (!(currentWorkPlace is null))
            {
                ModelState.AddModelError(string.Empty, Loc.WorkplaceWithTheSameCodeExists);
                return View("Create", createCompanyUnitModel);
            }

            // Insert reports success as a bool. When it returns false, the form is shown again
            // with a general error.
            var response = await _fiscalWorkPlaceClient.Insert(CurrentUser.PantheonWebApiToken, Mapper.Map<WebApi.Contracts.PaFiscalWorkPlace>(createCompanyUnitModel));

            if (!response)
            {
                ModelState.AddModelError(string.Empty, Loc.GeneralError);
                return View("Create", createCompanyUnitModel);
            }

            // After a successful insert, the user goes straight to editing the new unit, found by
            // its Id.
            return RedirectToAction("Edit", new {id = createCompanyUnitModel.Id});
        }

        [HttpGet]
        public async Task<ActionResult> Details(string id)
        {
            var companyUnit = await _fiscalWorkPlaceClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            if (companyUnit == null)
            {
                return HttpNotFound();
            }

            return View(Mapper.Map<Contracts.DataContracts.CompanyUnitCreateData>(companyUnit));
        }

        [HttpGet]
        [SiteHelp(HelpId = "1000001744", ExampleHelpId = "1000003457")]
        public async Task<ActionResult> Edit(string id)
        {
            var companyUnit = await _fiscalWorkPlaceClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            if (companyUnit == null)
            {
                return HttpNotFound();
            }

            // Edit reuses the Create view, filled with the stored unit mapped to the same data
            // contract.
            return View("Create", Mapper.Map<Contracts.DataContracts.CompanyUnitCreateData>(companyUnit));
        }

        [HttpPost]
        public async Task<ActionResult> Edit(Contracts.DataContracts.CompanyUnitCreateData createCompanyUnitModel)
        {
            CompanyUnitCreateViewModelValidatorExtension.ValidateCompanyUnitCreateInstance(this, createCompanyUnitModel);
            // The municipality lookup is skipped for the HR localization and for mobile units;
            // short-circuit evaluation means the API is not called in those cases. Otherwise the
            // unit is valid only if a municipality with the posted name exists.
            var isSubjectValid = CurrentUser.Localization == Code.HR || createCompanyUnitModel.IsMobile ||  await _pantheonApiMunicipClient.GetByNameAsync(CurrentUser.PantheonWebApiToken, createCompanyUnitModel.Municip) != null;

            if (!isSubjectValid)
            {
                // The lookup uses Municip, but this error is recorded under the "MunicipId" key.
                ModelState.AddModelError("MunicipId", Loc.EnteredSubjectDoesNotExist);
            }

            if (!(ModelState.IsValid))
            {
                return View("Create", createCompanyUnitModel);
            }

            var response = await _fiscalWorkPlaceClient.Update(CurrentUser.PantheonWebApiToken, Mapper.Map<WebApi.Contracts.PaFiscalWorkPlace>(createCompanyUnitModel));

            if (!response)
            {
                ModelState.AddModelError(string.Empty, Loc.GeneralError);
                return View("Create", createCompanyUnitModel);
            }

            return RedirectToAction("Index", new { id = createCompanyUnitModel.Id });
        }

        [HttpPost]
        public async Task<JsonResult> _CompanyUnitList(CompanyUnitsFilterModel filterModel)
        {
            // Uses the same paging path as the certificate grid, but with the company unit request
            // type and grid item type.
            var request = Mapper.Map<WebApi.Contracts.PagedRequestCompanyUnit>(filterModel).SetFilteringData(Request);
            var companyUnitList = await _fiscalWorkPlaceClient.GetAsync(CurrentUser.PantheonWebApiToken, request);
            var result = companyUnitList.GenerateDataTablesResponse<WebApi.Contracts.PaFiscalWorkPlace, Contracts.DataContracts.CompanyUnitGridItemData>(filterModel);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> _Register(string companyUnitId)
        {
            // Certificate info is fetched and mapped before registration. If it is missing, or its
            // Expiry is earlier than now (for example, it expired yesterday), an error is returned
            // and RegisterWorkPlace is never called.
            var cert = Mapper.Map<Contracts.DataContracts.FiscalCertificateInfo>(await _pantheonApiCompanyDataClient.GetCertificateInfoAsync(CurrentUser.PantheonWebApiToken));
            if (cert == null || cert.Expiry < DateTime.Now)
            {
                return Json(new { IsSuccessful = false, Errors = Loc.NoCertificatePleaseImport }, JsonRequestBehavior.AllowGet);
            }
            var result = await _fiscalWorkPlaceClient.RegisterWorkPlace(CurrentUser.PantheonWebApiToken, new WebApi.Contracts.WorkPlaceRegistrationRequest { WorkPlaceId = companyUnitId });
            // A null reply is reported as a failure with empty error text.
            return Json(new { IsSuccessful = result != null && result.IsSuccessful, Errors = result != null ? result.Errors : string.Empty }, JsonRequestBehavior.AllowGet);

        }

        [HttpPost]
        public async Task<JsonResult> Close(string companyUnitId)
        {
            var result = await _fiscalWorkPlaceClient.CloseWorkPlace(CurrentUser.PantheonWebApiToken, new WebApi.Contracts.WorkPlaceRegistrationRequest { WorkPlaceId = companyUnitId });
            // ClosingDate is the server's current time, formatted with the localized date-time
            // format; it does not come from the API reply.
            return Json(new { IsSuccessful = (result != null && result.IsSuccessful), Errors = result != null ? result.Errors : string.Empty, ClosingDate = DateTime.Now.ToString(Loc.DateTimeFormat) }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> _CheckFiscalServiceConnectivity(WebApi.Contracts.CheckFiscalServer data)
        {
            // The posted connection data goes to the client as it is, and the client's reply is
            // serialized straight back.
            var result = await _fiscalWorkPlaceClient.FiscalEcho(CurrentUser.PantheonWebApiToken, data);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// This action has no verb attribute, so it answers GET as well. AllowGet is what lets the
        /// JSON be returned to a GET request.
        /// </summary>
        public async Task<JsonResult> GetFiltered(string search)
        {
            var result = await _fiscalWorkPlaceClient.GetFiltered(CurrentUser.PantheonWebApiToken, search);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> Remove(string id)
        {
            // The plain id is wrapped in a GetByIdRequest, and the client's reply is returned as
            // JSON unchanged.
            var result = await _fiscalWorkPlaceClient.Remove(CurrentUser.PantheonWebApiToken,
                new WebApi.Contracts.GetByIdRequest { Id = id });

            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
