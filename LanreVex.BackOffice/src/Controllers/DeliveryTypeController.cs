/*
 * Serves the back-office pages for delivery types: an index grid fed by a DataTables JSON
 * endpoint, a shared create/edit form and an AJAX remove. Every data operation goes through the
 * injected IPantheonApiDeliveryTypeClient and passes CurrentUser.PantheonWebApiToken. AutoMapper
 * converts between the view model and the PaDeliveryType contract in both directions. Edit reuses
 * the Create view, and IsEdit tells the two uses apart.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex_Data.Localizations;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using AutoMapper;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Controller class for DeliveryType operations.
    /// </summary>
    [Authorize]
    [SiteHelp(HelpId = "1000004545")]
    public class DeliveryTypeController : Controller
    {
        /// <summary>
        /// IPantheonApiDeliveryTypeClient instance.
        /// </summary>
        private readonly IPantheonApiDeliveryTypeClient _pantheonApiDeliveryTypeClient;

        /// <summary>
        /// Creates the controller with the delivery type client.
        /// </summary>
        public DeliveryTypeController(IPantheonApiDeliveryTypeClient pantheonApiDeliveryTypeClient)
        {
            _pantheonApiDeliveryTypeClient = pantheonApiDeliveryTypeClient;
        }

        /// <summary>
        /// Loads main view for DeliveryType within module.
        /// </summary>
        /// <param name="search">Search keyword</param>
        /// <returns>A view.</returns>
        public ActionResult Index(string search)
        {
            // A missing or empty search becomes string.Empty, so the view never receives a null
            // keyword.
            var model = new BaseGridFilterModel
            {
                Keywords = !string.IsNullOrEmpty(search) ? search : string.Empty
            };
            return View(model);
        }

        [HttpPost]
        public async Task<JsonResult> DeliveryTypesList(GridColumnFilterModel filterModel)
        {
            // The grid filter is mapped to a paged request, and SetFilteringData then adds
            // filtering taken from the current HTTP request before the API call; the API response
            // is reshaped into the DataTables format with rows converted to
            // DeliveryTypeGridViewModel.
            var request = DataTablesHelper.SetFilteringData(Mapper.Map<PagedRequest>(filterModel), Request);
            var apiResponse = await _pantheonApiDeliveryTypeClient.GetListAsync(CurrentUser.PantheonWebApiToken, request);
            var result = DataTablesHelper.GenerateDataTablesResponse<PaDeliveryType, DeliveryTypeGridViewModel>(apiResponse, filterModel);

            return Json(result, JsonRequestBehavior.DenyGet);
        }

        [HttpGet, SiteHelp(HelpId = "1000004546")]
        public ActionResult Create()
        {
            // A new delivery type starts active.
            return View(new DeliveryTypeViewModel { IsActive = true });
        }

        [HttpPost]
        public async Task<ActionResult> Create(DeliveryTypeViewModel createModel)
        {
            this.ValidateDeliveryTypeCreateInstance(createModel);

            //Check if DeliveryType is not already existing
            var existEntity = await _pantheonApiDeliveryTypeClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, createModel.Delivery);
            // The duplicate lookup runs even when validation has already failed, so the form can
            // show both kinds of error at once.
            if (existEntity != null)
            {
                ModelState.AddModelError("Delivery", Localizer.Loc.AlreadyExists);
            }

            if (ModelState.IsValid)
            {
                var createdEntity = await _pantheonApiDeliveryTypeClient.CreateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaDeliveryType>(createModel));
                // CreateAsync returns a string; when it is non-empty the index opens with that
                // string as its search keyword, otherwise the form is shown again with the posted
                // values.
                if (!string.IsNullOrEmpty(createdEntity))
                {
                    return RedirectToAction("Index", new { search = createdEntity });
                }
            }

            return View(createModel);
        }

        [HttpGet, SiteHelp(HelpId = "1000004546")]
        public async Task<ActionResult> Edit(string id)
        {
            var deliveryType = await _pantheonApiDeliveryTypeClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            // An unknown id sends the user back to the list instead of showing an empty form.
            if (deliveryType == null)
            {
                return RedirectToAction("Index");
            }

            var deliveryTypeEditView = Mapper.Map<DeliveryTypeViewModel>(deliveryType);
            deliveryTypeEditView.IsEdit = true;

            return View("Create", deliveryTypeEditView);
        }

        [HttpPost]
        public async Task<ActionResult> Edit(DeliveryTypeViewModel editDeliveryTypeModel)
        {
            this.ValidateDeliveryTypeCreateInstance(editDeliveryTypeModel);
            if (ModelState.IsValid)
            {
                var updatedEntity = Mapper.Map<DeliveryTypeViewModel>(await _pantheonApiDeliveryTypeClient.UpdateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaDeliveryType>(editDeliveryTypeModel)));

                // Success is judged by the updated entity, mapped back, having a non-empty
                // Delivery; otherwise the form is shown again with the submitted model.
                if (!string.IsNullOrEmpty(updatedEntity.Delivery))
                {
                    return RedirectToAction("Index");
                }
            }

            return View("Create", editDeliveryTypeModel);
        }

        [HttpPost]
        public async Task<JsonResult> Remove(string id)
        {
            // The id is wrapped in a GetByIdRequest and the client's result is returned as JSON;
            // DenyGet limits the action to POST.
            var result = await _pantheonApiDeliveryTypeClient.Remove(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = id });
            return Json(result, JsonRequestBehavior.DenyGet);
        }
    }
}
