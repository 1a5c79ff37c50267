/*
 * Serves the bank statement import page. Index shows an empty view model. UploadData turns the
 * posted XML into bytes, sends an encoded string of them to the import service, parses the same
 * bytes locally, and re-renders Index with both results. The GET actions return JSON lookup lists
 * for dropdowns, passing the typed search term to the dropdown conversion.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1000000970")]
    [Authorize]
    [RedirectAuthorize(Roles = "DENARBLGPRE")]
    public class ImportBankStatementsController : Controller
    {
        /// <summary>
        /// The single injected service that the upload and all lookups except GetDataImportFiles go
        /// through.
        /// </summary>
        private readonly IImportBankStatementsService _importBankStatementsService;

        public ImportBankStatementsController(
            IImportBankStatementsService importBankStatementsService)
        {
            _importBankStatementsService = importBankStatementsService;
        }

        public async Task<ActionResult> Index()
        {
            var model = new BankStatementsViewModel();

            return View(model);
        }

        [HttpPost]
        public async Task<ActionResult> UploadData(ImportStatementsModel data)
        {
            var byteArray = data.XmlData.ToByteArray();

            var fileStatus = new ImportStatementDataModel
            {
                XmlDataEncoded = byteArray.ToXmlBase64String()
            };

            // Parsed from the same bytes as the upload, so the view can show the file's contents
            // next to the service's import response.
            var isoSepa = byteArray.Deserialize<IsoSepaXmlFile>();
            var importResult = await _importBankStatementsService.UploadIsoSepaData(fileStatus);

            var importData = new BankStatementsViewModel
            {
                ImportResponse = importResult,
                IsoSepa = isoSepa
            };

            // Reuses the Index view, so the upload result appears on the same page as the form.
            return View("Index", importData);
        }

        [HttpGet]
        public async Task<JsonResult> GetCurrencies(string search)
        {
            var lookupItems = await _importBankStatementsService.GetCurrencies();

            // AllowGet is needed because MVC's Json result rejects GET requests by default, and
            // these actions are GET-only.
            return Json(lookupItems.ToSelect2DropdownItems(search, false),
                JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetCompanyAccounts(string search)
        {
            var lookupItems = await _importBankStatementsService.GetCompanyAccounts();

            return Json(lookupItems.ToSelect2DropdownItems(search, false),
                JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public JsonResult GetStructures(string search)
        {
            // The service call here is synchronous, unlike the other lookups, so this action is
            // not async.
            var lookupItems = _importBankStatementsService.GetStructures();

            return Json(lookupItems.ToSelect2DropdownItems(search, false),
                JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetDataImportFiles(string search)
        {
            var lookupItems = new System.Collections.Generic.List<LookupItemResponse>();
            return Json(lookupItems.ToSelect2DropdownItems(null, true), JsonRequestBehavior.AllowGet);
        }
    }
}
