/*
 * Serves the back-office pages for listing, creating, editing and deleting fiscal devices by
 * forwarding each request to remote device and template API clients, passing the current user's
 * Pantheon web API token on every call. The grid posts filter data, which becomes a paged request,
 * and the API result is shaped into a DataTables response. Create and Edit both render the
 * "Create" view, which needs ViewBag.Templates filled on every render, including after a
 * validation or API failure.
 */
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Every action in this controller is covered by this attribute with the SIFPROG role.
    /// </summary>
    [RedirectAuthorize(Roles = "SIFPROG")]
    public class FiscalDeviceController : Controller
    {
        private readonly IPantheonApiTheFiscDeviceClient _pantheonApiTheFiscDeviceClient;
        private readonly IPantheonApiTheFiscTemplateClient _pantheonApiTheFiscTemplateClient;

        public FiscalDeviceController(IPantheonApiTheFiscDeviceClient pantheonApiTheFiscDeviceClient, IPantheonApiTheFiscTemplateClient pantheonApiTheFiscTemplateClient)
        {
            _pantheonApiTheFiscDeviceClient = pantheonApiTheFiscDeviceClient;
            _pantheonApiTheFiscTemplateClient = pantheonApiTheFiscTemplateClient;
        }

        [HttpGet]
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public async Task<JsonResult> FiscalDeviceList(GridColumnFilterModel filterModel)
        {
            // The filter model is mapped to a PagedRequest first, then SetFilteringData is called
            // with it and the current HTTP Request, and its return value is what gets sent to the
            // API.
            var request = Mapper.Map<PagedRequest>(filterModel).SetFilteringData(Request);
            var deviceList = await _pantheonApiTheFiscDeviceClient.GetAsync(CurrentUser.PantheonWebApiToken, request);
            // AllowGet permits the JSON to be returned for a GET, although this action itself
            // accepts only POST.
            return Json(deviceList.GenerateDataTablesResponse<PaFiscDevice, FiscalDeviceViewModel>(filterModel, null), JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<ActionResult> Create()
        {
            // Each option uses AnQid as its value and AcTemplateName as its text; the null filter
            // is passed straight to GetFilteredAsync.
            ViewBag.Templates = new SelectList(await _pantheonApiTheFiscTemplateClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, null), "AnQid", "AcTemplateName");
            return View(new FiscalDeviceViewModel());
        }

        [HttpPost]
        public async Task<ActionResult> Create(FiscalDeviceViewModel model)
        {
            // Validation runs before the ModelState check, so any error it records stops the API
            // call.
            this.ValidateFiscalDeviceCreateInstance(model);
            if (ModelState.IsValid)
            {
                var result = await _pantheonApiTheFiscDeviceClient.CreateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaFiscDevice>(model));
                // A null result from the API counts as failure and is reported as a form-level
                // error with no field key.
                if (result != null)
                {
                    return Redirect("Index");
                }
                ModelState.AddModelError(string.Empty, Localizer.Loc.GeneralError);
            }
            // ViewBag does not survive between requests, so the template list is fetched again
            // before redisplaying the form.
            ViewBag.Templates = new SelectList(await _pantheonApiTheFiscTemplateClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, null), "AnQid", "AcTemplateName");
            return View(new FiscalDeviceViewModel());
        }

        [HttpGet]
        public async Task<ActionResult> Edit(int id)
        {
            var item = await _pantheonApiTheFiscDeviceClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            var model = Mapper.Map<FiscalDeviceViewModel>(item);
            ViewBag.Templates = new SelectList(await _pantheonApiTheFiscTemplateClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, null), "AnQid", "AcTemplateName");
            // Editing reuses the Create view, filled with the device loaded by id.
            return View("Create", model);
        }

        [HttpPost]
        public async Task<ActionResult> Edit(FiscalDeviceViewModel model)
        {
            this.ValidateFiscalDeviceCreateInstance(model);
            if (ModelState.IsValid)
            {
                var result = await _pantheonApiTheFiscDeviceClient.UpdateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaFiscDevice>(model));
                if (result != null)
                {
                    return RedirectToAction("Index");
                }
                ModelState.AddModelError(string.Empty, Localizer.Loc.GeneralError);
            }
            ViewBag.Templates = new SelectList(await _pantheonApiTheFiscTemplateClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, null), "AnQid", "AcTemplateName");
            return View("Create", model);
        }

        [HttpPost]
        public async Task<ActionResult> Delete(int id)
        {
            // DeleteAsync reports success as a bool; on true the Index view is rendered directly
            // rather than through a redirect.
            if (await _pantheonApiTheFiscDeviceClient.DeleteAsync(CurrentUser.PantheonWebApiToken, id))
            {
                return View("Index");
            }
            // On failure the device is reloaded and shown in the edit form with a general error.
            var item = await _pantheonApiTheFiscDeviceClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            var model = Mapper.Map<FiscalDeviceViewModel>(item);
            ViewBag.Templates = new SelectList(await _pantheonApiTheFiscTemplateClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, null), "AnQid", "AcTemplateName");
            ModelState.AddModelError(string.Empty, Localizer.Loc.GeneralError);
            return View("Create", model);
        }
    }
}
