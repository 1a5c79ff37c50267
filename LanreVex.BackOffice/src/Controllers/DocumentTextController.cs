/*
 * Manages document text records behind a back-office MVC screen, and every call it makes to the
 * Pantheon document-text API client carries the current user's API token. Index renders a grid
 * shell whose rows are then fetched by DocumentTextsList. Create and Edit share the Create view,
 * told apart by IsEdit, and both return to Index when they succeed. GetDocTextsForDocType and
 * Remove answer client-side calls with JSON.
 */
namespace LanreVex.BackOffice.Controllers
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Web.Mvc;

    using AutoMapper;

    using LanreVex_Data.Localizations;
    using Models;
    using Attributes;
    using Helpers;
    using WebApi.Contracts;
    using WebClient.PantheonApi.Interfaces;

    [SiteHelp(HelpId = "1007485", ExampleHelpId = "1000003483")]
    [RedirectTabAuthorize(Roles = "SIFPROGTEKSTIZJ,SIFDOCTYPETEXT")]
    public class DocumentTextController : Controller
    {
        private readonly IPantheonApiDocTextClient _pantheonApiDocTextClient;

        public DocumentTextController(IPantheonApiDocTextClient pantheonApiDocTextClient)
        {
            _pantheonApiDocTextClient = pantheonApiDocTextClient;
        }

        public ActionResult Index(string search)
        {
            // A null or empty search becomes an empty string, so Keywords is never null. Create
            // passes a new Id here so the grid opens pre-filtered.
            return View(new BaseGridFilterModel { Keywords = !string.IsNullOrEmpty(search) ? search : string.Empty });
        }

        [HttpPost]
        public async Task<JsonResult> DocumentTextsList(GridColumnFilterModel filterModel)
        {
            // The grid filter is mapped to a PagedRequest, and DataTablesHelper then fills in
            // filtering data from the current Request before the API call.
            var dataTableSettings = DataTablesHelper.SetFilteringData<PagedRequest>(Mapper.Map<PagedRequest>(filterModel), Request);

            var list = await _pantheonApiDocTextClient.GetListAsync(CurrentUser.PantheonWebApiToken, dataTableSettings);

            // PaDocText rows from the API are shaped into DocTextGridViewModel for the DataTables
            // response. DenyGet matches this POST-only action.
            return Json(DataTablesHelper.GenerateDataTablesResponse<PaDocText, DocTextGridViewModel>(list, filterModel), JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        [SiteHelp(ExampleHelpId = "1000003484", HelpId = "1000001422")]
        public ActionResult Create()
        {
            // New records start active.
            return View(new DocTextViewModel { IsActive = true });
        }

        [HttpPost]
        public async Task<ActionResult> Create(DocTextViewModel createDocTextModel)
        {
            this.ValidateDocTextCreateInstance(createDocTextModel);

            // If a record with the same Id already exists, an Id error is added, which keeps
            // ModelState invalid so no create is attempted.
            var existedDocTypeId = await _pantheonApiDocTextClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, createDocTextModel.Id);
            if (existedDocTypeId != null)
            {
                ModelState.AddModelError("Id", Localizer.Loc.DocumentTextWithThisIdAlreadyExists);
            }

            if (ModelState.IsValid)
            {
                var id = await _pantheonApiDocTextClient.CreateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaDocText>(createDocTextModel));

                // An empty Id from the API counts as failure: control falls through and the form
                // is shown again with the posted values.
                if (!string.IsNullOrEmpty(id))
                {
                    // Redirecting with search set to the new Id makes Index open filtered on that
                    // record; for example, Id "A1" gives Keywords "A1".
                    return RedirectToAction("Index", new { search = id });
                }
            }

            return View(createDocTextModel);
        }

        [HttpGet]
        [SiteHelp(ExampleHelpId = "1000003484", HelpId = "1000001422")]
        public async Task<ActionResult> Edit(string id)
        {
            var docTextById = await _pantheonApiDocTextClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);

            // An unknown Id sends the user back to the list instead of opening an empty form.
            if (docTextById == null)
            {
                return RedirectToAction("Index");
            }

            var viewModel = Mapper.Map<DocTextViewModel>(docTextById);

            // IsEdit lets the shared Create view tell an edit from a create.
            viewModel.IsEdit = true;

            return View("Create", viewModel);
        }

        [HttpPost]
        public async Task<ActionResult> Edit(DocTextViewModel editDocTextModel)
        {
            this.ValidateDocTextCreateInstance(editDocTextModel);

            if (ModelState.IsValid)
            {
                // The entity returned by the update is mapped back to the view model only to read
                // its Id, and a non-empty Id counts as success. Unlike Create, no duplicate-Id
                // check runs here.
                var id = Mapper.Map<DocTextViewModel>(await _pantheonApiDocTextClient.UpdateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaDocText>(editDocTextModel))).Id;

                if (!string.IsNullOrEmpty(id))
                {
                    return RedirectToAction("Index");
                }
            }

            return View("Create", editDocTextModel);
        }

        [HttpGet]
        public async Task<JsonResult> GetDocTextsForDocType(string docType)
        {
            var resultContent = Mapper.Map<List<DocTextViewModel>>(await _pantheonApiDocTextClient.GetByDocTypeAsync(CurrentUser.PantheonWebApiToken, docType));

            // AllowGet is needed because this action answers GET, and MVC refuses to return JSON
            // to a GET otherwise.
            return Json(resultContent, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> Remove(string id)
        {
            // The Id is wrapped in a GetByIdRequest, and the API's delete response is returned as
            // JSON.
            var deleteResponse = await _pantheonApiDocTextClient.Remove(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = id });

            return Json(deleteResponse, JsonRequestBehavior.DenyGet);
        }
    }
}
