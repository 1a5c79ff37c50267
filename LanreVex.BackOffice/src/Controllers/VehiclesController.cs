/*
 * An MVC controller that serves the vehicle list grid, the create and edit forms, bulk delete and
 * two JSON lookups, all backed by IVehiclesService. Access to the class needs the HRSIFTRVLVOZILA
 * role, and each write action also checks update or delete rights on that permission. Create and
 * Edit share the "Create" view and report validation problems as ModelState errors keyed by field
 * name, so the form can show them. After a successful save the user goes back to the list, or to a
 * blank form when redirectToCreate is set.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex_Data.Localizations;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    [SiteHelp(HelpId = "1000000298", ExampleHelpId = "1000003283")]
    [RedirectAuthorize(Roles = nameof(Permissions.HRSIFTRVLVOZILA))]
    public class VehiclesController: SeltatixController
    {
        private readonly IVehiclesService _vehicleService;
        /// <summary>
        /// Used only by OnException, which reports unhandled action errors to it.
        /// </summary>
        private readonly IEventHandlerService _exceptionHandlerService;

        public VehiclesController(IVehiclesService vehiclesService, IEventHandlerService exceptionHandlerService, IAuthInfo authInfo) : base(authInfo)
        {
            _vehicleService = vehiclesService;
            _exceptionHandlerService = exceptionHandlerService;
        }

        public ActionResult Index()
        {
            return View(new VehiclesGridFilterModel());
        }

        [HttpGet]
        [SiteHelp(ExampleHelpId = "1000003282")]
        public ActionResult Create()
        {
            var vModel = new Vehicle();
            // New forms start with the vehicle marked active.
            vModel.IsActive = true;
            return View(vModel);
        }

        [HttpPost]
        public async Task<ActionResult> Create(Vehicle vehicle, bool redirectToCreate = false)
        {
            // The class attribute checks role membership, but creating also needs update rights;
            // without them the NoPermissions page is shown and the permission name is passed in
            // ViewBag.
            if (!_authInfo.CanUpdate(nameof(Permissions.HRSIFTRVLVOZILA)))
            {
                ViewBag.Permissions = nameof(Permissions.HRSIFTRVLVOZILA);
                return View("~/Views/Account/NoPermissions.cshtml");
            }

            // The custom validation runs before ModelState.IsValid is read because it adds its own
            // errors to ModelState; if either check fails, the form is shown again with the
            // entered values.
            bool isModelValid = await ValidateVehicleModel(vehicle);

            if (!ModelState.IsValid || !isModelValid)
            {
                return View("Create", vehicle);
            }

            var vehicleResponse = await _vehicleService.CreateVehicle(vehicle);

            // A null response or a response without an inventory number counts as a failed create,
            // and a generic error is shown under CarRegNo.
            if (vehicleResponse == null || vehicleResponse.InventNum == null)
            {
                ModelState.AddModelError("CarRegNo", Localizer.Loc.Error);
                return View("Create", vehicle);
            }

            // When redirectToCreate is set, the user can save and go straight to a new blank form
            // instead of returning to the list.
            if (redirectToCreate)
            {
                return RedirectToAction("Create");
            }

            return RedirectToAction("Index");
        }

        [SiteHelp(ExampleHelpId = "1000003282")]
        public async Task<ActionResult> Edit(string inventNumber)
        {
            Vehicle vehicle = await _vehicleService.GetVehicleAsync(inventNumber);
            // Editing reuses the Create view and fills it with the loaded vehicle.
            return View("Create", vehicle);
        }

        [HttpPost]
        public async Task<ActionResult> Edit(Vehicle vehicle, bool redirectToCreate = false)
        {
            if (!_authInfo.CanUpdate(nameof(Permissions.HRSIFTRVLVOZILA)))
            {
                ViewBag.Permissions = nameof(Permissions.HRSIFTRVLVOZILA);
                return View("~/Views/Account/NoPermissions.cshtml");
            }

            // Unlike Create, the duplicate check passes both the registration and the inventory
            // number. The call runs even when CarRegNo is empty, but its result is only used when
            // a registration number is present.
            bool exists = await _vehicleService.CheckIfVehicleExists(vehicle.CarRegNo, vehicle.InventNum);

            if (String.IsNullOrEmpty(vehicle.CarRegNo))
            {
                ModelState.AddModelError("CarRegNo", Localizer.Loc.RequiredInput);
            }
            else if (exists)
            {
                ModelState.AddModelError("CarRegNo", $"{Localizer.Loc.CarRegNo} {Localizer.Loc.AlreadyExists}");
            }

            // This is the same rule as in ValidateVehicleModel: a name such as "Van" (3
            // characters) fails because at least 5 are required.
            if (String.IsNullOrEmpty(vehicle.Name) || vehicle.Name.Length < 5)
            {
                ModelState.AddModelError("Name", String.Format(Localizer.Loc.MinLength, 5));
            }

            if (!ModelState.IsValid)
            {
                return View("Create", vehicle);
            }

            await _vehicleService.UpdateVehicleAsync(vehicle);

            if (redirectToCreate)
            {
                return RedirectToAction("Create");
            }

            return RedirectToAction("Index");
        }

        [HttpPost]
        public async Task<ActionResult> Delete(string[] keys)
        {
            if (!_authInfo.CanDelete(nameof(Permissions.HRSIFTRVLVOZILA)))
            {
                ViewBag.Permissions = nameof(Permissions.HRSIFTRVLVOZILA);
                return View("~/Views/Account/NoPermissions.cshtml");
            }

            await _vehicleService.DeleteVehiclesAsync(keys);

            // Renders the Index view directly rather than redirecting.
            return View("Index");
        }

        [HttpPost]
        public async Task<JsonResult> VehiclesList(VehiclesGridFilterModel filterModel)
        {
            // The grid filter is mapped to a PagedRequest, and then data from the current Request
            // is added before the service query runs.
            var pagedRequest = Mapper.Map<PagedRequest>(filterModel).SetFilteringData(Request);

            DataTablesResponse<Vehicle> result = await _vehicleService.GetVehiclesAsync(pagedRequest, filterModel);
            // DenyGet means the grid data is only returned to POST requests.
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        public async Task<JsonResult> GetSupportVehicleAsync(string searchTerm = null)
        {
            var result = (await _vehicleService.GetSupportVehiclesLookupItemsAsync(searchTerm)).ToList();
            // AllowGet lets the lookup be called with GET. A null searchTerm is passed to the
            // service unchanged.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetVehicle(string regNo)
        {
            Vehicle vehicle = await _vehicleService.GetVehicleByRegNoAsync(regNo);
            return Json(vehicle, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Checks every rule instead of stopping at the first failure, so all messages appear
        /// together. Each failure adds a ModelState error and makes the method return false.
        /// </summary>
        private async Task<bool> ValidateVehicleModel(Vehicle vehicle)
        {
            bool isValid = true;

            if (String.IsNullOrEmpty(vehicle.CarRegNo))
            {
                ModelState.AddModelError("CarRegNo", Localizer.Loc.RequiredInput);
                isValid = false;
            }
            else
            {
                // Any existing vehicle with the same registration number makes this a duplicate.
                var vehicleResponse = await _vehicleService.GetVehicleByRegNoAsync(vehicle.CarRegNo);

                if (vehicleResponse != null)
                {
                    ModelState.AddModelError("CarRegNo", $"{Localizer.Loc.CarRegNo} {Localizer.Loc.AlreadyExists}");
                    isValid = false;
                }
            }

            if (String.IsNullOrEmpty(vehicle.Name) || vehicle.Name.Length < 5)
            {
                ModelState.AddModelError("Name", String.Format(Localizer.Loc.MinLength, 5));
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Reports the exception message together with the current user's Pantheon API token.
        /// </summary>
        protected override void OnException(ExceptionContext filterContext)
        {
            _exceptionHandlerService.HandleEvent(CurrentUser.PantheonWebApiToken, filterContext.Exception.Message, true);
        }
    }
}
