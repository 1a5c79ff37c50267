/*
 * Serves the classification and document-file screens by passing each request to
 * IClassificationService or IFileService and returning views, partial views or JSON. Each action
 * except Error makes one service call inside a try block. View-returning actions send failures
 * through HandleErrorActionResult and wrapped JSON actions through HandleErrorJsonResult; both
 * send authentication and access failures toward PoaLogin with the current user's application
 * name. The six search actions at the end return null on any exception.
 */
using System;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;
using System.Web.Mvc;
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.BackOffice.Controllers.POA
{
    /// <summary>
    /// Both filters apply to every action, Error included: the user must be authenticated and must
    /// also pass the custom attribute with the listed role and granule codes.
    /// </summary>
    [Authorize]
    [PoaRedirectAuthorize(Roles = "SIFMNEMODOCS", Granules = "GR_DT,GR_B2B,GR_WR")]
    public class PoaClassificationController : Controller
    {
        /// <summary>
        /// Classification lists and classification lookups come from this service; files, documents
        /// and the other lookups come from _fileService.
        /// </summary>
        private readonly IClassificationService _classificationService;
        private readonly IFileService _fileService;

        public PoaClassificationController(IClassificationService classificationService, IFileService fileService)
        {
            _classificationService = classificationService;
            _fileService = fileService;
        }

        public async Task<ActionResult> Index()
        {
            try
            {
                // Passes null as the search term, as GetClassifications does when the query string
                // has none, so the first page load and a blank search make the same service
                // request.
                var classifications = await _classificationService.GetAllClassifications(null);
                return View(classifications);
            }
            catch (Exception ex)
            {
                return HandleErrorActionResult(ex);
            }
        }

        [HttpGet]
        public async Task<ActionResult> GetClassifications(string searchTerm = null)
        {
            try
            {
                var classifications = await _classificationService.GetAllClassifications(searchTerm);
                // Only the _Classifications partial is rendered, without the layout.
                return PartialView("_Classifications", classifications);
            }
            catch (Exception ex)
            {
                return HandleErrorActionResult(ex);
            }
        }

        [HttpGet]
        public async Task<JsonResult> GetFiles(FileFilterRequest request)
        {
            try
            {
                var files = await _fileService.GetFiles(request);
                // AllowGet is needed because MVC refuses to return JSON to a GET request
                // otherwise; the list is wrapped under a "files" property.
                return Json(new { files }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return HandleErrorJsonResult(ex);
            }
        }

        [HttpGet]
        public async Task<JsonResult> GetFileContent(GetFileRequest request)
        {
            try
            {
                var fileContent = await _fileService.GetFileContent(request);
                var jsonResult = Json(new { fileContent }, JsonRequestBehavior.AllowGet);
                // File content can exceed the serializer's default maximum JSON length; raising
                // the limit to int.MaxValue lets large content serialize instead of throwing.
                jsonResult.MaxJsonLength = int.MaxValue;
                return jsonResult;
            }
            catch (Exception ex)
            {
                return HandleErrorJsonResult(ex);
            }
        }

        [HttpGet]
        public async Task<ActionResult> GetDocumentConnections(string documentKey)
        {
            try
            {
                var documentConnections = await _fileService.GetDocumentConnections(documentKey);
                return PartialView("_FileConnections", documentConnections);
            }
            catch (Exception ex)
            {
                return HandleErrorActionResult(ex);
            }
        }

        [HttpGet]
        public async Task<ActionResult> GetDocumentMetadata(int documentQId)
        {
            try
            {
                // Metadata is fetched by numeric id, while connections use a string key; the
                // result renders in the _MetaData partial.
                var documentConnections = await _fileService.GetDocumentMetadata(documentQId);
                return PartialView("_MetaData", documentConnections);
            }
            catch (Exception ex)
            {
                return HandleErrorActionResult(ex);
            }
        }

        [HttpPost]
        public async Task<JsonResult> UpdateFile(UpdateFileRequest request)
        {
            try
            {
                var document = await _fileService.UpdateFile(request);
                // On a POST, AllowGet changes nothing; the saved document comes back under a
                // "document" property.
                return Json(new { document }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return HandleErrorJsonResult(ex);
            }
        }

        [HttpPost]
        public async Task<JsonResult> AddFile(AddFileRequest request)
        {
            try
            {
                var document = await _fileService.AddFile(request);
                // Follows the same pattern as UpdateFile: the added document is returned under
                // "document", and failures use the same JSON error path.
                return Json(new { document }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return HandleErrorJsonResult(ex);
            }
        }

        public ActionResult Error()
        {
            return View("Error");
        }

        private ActionResult HandleErrorActionResult(Exception ex)
        {
            // Authentication and access exceptions redirect to PoaLogin.RedirectToLogin, which
            // resets session, cookies and claims before showing login; any other exception goes to
            // this controller's Error view.
            if (ex is AuthenticationException || ex is UnauthorizedAccessException)
            {
                return RedirectToAction("RedirectToLogin", "PoaLogin", new { applicationName = CurrentUser.POAApplicationName });
            }
            return RedirectToAction("Error", "PoaClassification");
        }

        private JsonResult HandleErrorJsonResult(Exception ex)
        {
            if (ex is AuthenticationException || ex is UnauthorizedAccessException)
            {
                // Instead of a redirect, the login URL is returned as data under redirectToLogin,
                // pointing at the same action HandleErrorActionResult uses; other failures return
                // only success = false.
                return Json(new { success = false, redirectToLogin = "/PoaLogin/RedirectToLogin?applicationName=" + CurrentUser.POAApplicationName }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { success = false }, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetSubjectsLookupItems(string searchTerm = null)
        {
            try
            {
                // Each subject becomes an id/text pair, for example Id 42 with name N, address A
                // and zip Z gives text "42 | N | A | Z".
                var subjects = (await _fileService.GetSubjectsLookupItems(searchTerm)).Select(x => new { id = x.Id, text = $"{x.Id} | {x.Name} | {x.Address} | {x.ZipCode}" });
                return Json(subjects, JsonRequestBehavior.AllowGet);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<JsonResult> GetClassificationsLookupItems(string searchTerm = "")
        {
            try
            {
                // The id comes from AnQid and the text shows the description before the type code,
                // as "D | C".
                var lookupItems = (await _classificationService.GetClassificationLookupItems(searchTerm)).Select(x => new { id = x.AnQid, text = $"{x.AcTypeDesc} | {x.AcType}" });
                return Json(lookupItems, JsonRequestBehavior.AllowGet);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<JsonResult> GetDocumentTypes(string searchTerm = "")
        {
            try
            {
                // Unlike the other search actions, the service's items are serialized unchanged,
                // with no id/text projection.
                var documents = await _fileService.GetDocumentTypes(searchTerm);
                return Json(documents, JsonRequestBehavior.AllowGet);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<JsonResult> GetDocumentTypeLookupItems(string searchTerm = "")
        {
            try
            {
                var lookupItems = (await _fileService.GetDocumentTypeLookupItems(searchTerm)).Select(x => new { id = x.DocType, text = $"{x.DocTypeView} | {x.Name}" });
                return Json(lookupItems, JsonRequestBehavior.AllowGet);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<JsonResult> GetDepartmentsLookupItems(string searchTerm = "")
        {
            try
            {
                // AcSubject serves as the id and as the first text segment.
                var lookupItems = (await _fileService.GetDepartmentTypeLookupItems(searchTerm)).Select(x => new { id = x.AcSubject, text = $"{x.AcSubject} | {x.AcName2} | {x.AcName3}" });
                return Json(lookupItems, JsonRequestBehavior.AllowGet);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<JsonResult> GetCasesLookupItems(string searchTerm = "")
        {
            try
            {
                // CostDrv is the id and leads the text, followed by Subject.
                var lookupItems = (await _fileService.GetCasesLookupItems(searchTerm)).Select(x => new { id = x.CostDrv, text = $"{x.CostDrv} | {x.Subject}" });
                return Json(lookupItems, JsonRequestBehavior.AllowGet);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
