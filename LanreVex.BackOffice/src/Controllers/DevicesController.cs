/*
 * Controller for the back office's POS devices: it pages devices into a grid, shows a device's
 * details, lets a user change a device's company unit, toggles its active status and reads its
 * printer and bill settings. Every action fetches data through the injected API clients using the
 * signed-in user's token. Most actions first load the device by id, because its DocType scopes
 * both the move check that can block a unit change and the settings queries. The settings actions
 * first request default settings for the device, then read named settings and reshape them into
 * grid rows or name/value pairs.
 */
using AutoMapper;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex_Data.Localizations;
using System.Net.Http;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    public class DevicesController : Controller
    {
        /// <summary>
        /// API clients supplied by the constructor; every call in this controller passes
        /// CurrentUser.PantheonWebApiToken as its first argument.
        /// </summary>
        private readonly IPantheonApiSettingsClient _pantheonApiSettingsClient;
        private readonly IPantheonApiRefPosDeviceClient _pantheonApiRefPosDeviceClient;
        private readonly IPantheonApiFiscalWorkPlaceClient _fiscalWorkPlaceClient;
        private readonly IPantheonApiTheMoveClient _pantheonApiTheMoveClient;

        public DevicesController(IPantheonApiSettingsClient pantheonApiSettingsClient,
                                 IPantheonApiRefPosDeviceClient pantheonApiRefPosDeviceClient,
                                 IPantheonApiFiscalWorkPlaceClient fiscalWorkPlaceClient,
                                 IPantheonApiTheMoveClient pantheonApiTheMoveClient)
        {
            _pantheonApiSettingsClient = pantheonApiSettingsClient;
            _pantheonApiRefPosDeviceClient = pantheonApiRefPosDeviceClient;
            _fiscalWorkPlaceClient = fiscalWorkPlaceClient;
            _pantheonApiTheMoveClient = pantheonApiTheMoveClient;
        }

        /// <summary>
        /// The view receives only an empty BaseGridFilterModel; no device data is fetched here.
        /// </summary>
        public ActionResult Index()
        {
            var dataTableModel = new BaseGridFilterModel();
            return View(dataTableModel);
        }

        public async Task<ActionResult> Details(int deviceId)
        {
            // An id of 0 is treated as no device and redirects without calling the API.
            if (deviceId == 0)
            {
                return RedirectToAction("Index");
            }

            var deviceSettingsData = new DeviceSettingsViewModel
            {
                DeviceId = deviceId,
            };

            var device = await _pantheonApiRefPosDeviceClient.GetDeviceById(CurrentUser.PantheonWebApiToken, deviceId);
            // IsWeb is true only when DeviceType equals "WEB" exactly, since string equality here
            // is case-sensitive.
            deviceSettingsData.IsWeb = device.DeviceType == "WEB";

            return View(deviceSettingsData);
        }

        [HttpGet]
        public async Task<ActionResult> Edit(int id)
        {
            var device = await _pantheonApiRefPosDeviceClient.GetDeviceById(CurrentUser.PantheonWebApiToken, id);
            var deviceData = Mapper.Map<DeviceCreateViewData>(device);
            // A null mapping result sends the user back to Index instead of showing an empty form.
            if (deviceData == null)
            {
                return RedirectToAction("Index");
            }

            // Fiscal work places become dropdown entries; the SelectList reads their Id and Name
            // properties and preselects the device's current unit.
            var fiscalWorkPlaces = Mapper.Map<List<DropdownModel>>(await _fiscalWorkPlaceClient.GetAllAsync(CurrentUser.PantheonWebApiToken));

            var createDeviceModel = new DeviceCreateViewModel
            {
                CompanyUnits = new SelectList(fiscalWorkPlaces, "Id", "Name", deviceData.SelectedCompanyUnitId),
                DeviceCreateData = deviceData
            };

            // Editing reuses the Create view with the mapped device data filled in.
            return View("Create", createDeviceModel);
        }

        [HttpPost]
        public async Task<ActionResult> Edit(DeviceCreateViewModel editDeviceModel)
        {
            this.ValidateDeviceCreateInstance(editDeviceModel);

            var device = await _pantheonApiRefPosDeviceClient.GetDeviceById(CurrentUser.PantheonWebApiToken, editDeviceModel.DeviceCreateData.Id);
            // The filter uses the device's DocType and a page length of 10; only whether any move
            // exists matters, so one small page is enough.
            var request = DataTablesHelper.SetFilteringData(new PaMoveListRequest { DocType = device.DocType, Length = 10 }, Request);
            var moves = await _pantheonApiTheMoveClient.GetAsync(CurrentUser.PantheonWebApiToken, request);

            // Any existing move for the device's document type adds a model error on the
            // company unit field, so ModelState becomes invalid and the unit change is not sent.
            if (moves != null && moves.Items != null && moves.Items.Any())
            {
                ModelState.AddModelError("DeviceCreateData.SelectedCompanyUnitId", Localizer.Loc.CompanyUnitCannotBeChanged);
            }

            if (ModelState.IsValid)
            {
                // The device fetched above is modified and sent back whole, so fields other than
                // CompanyUnitId keep the values the API returned.
                device.CompanyUnitId = editDeviceModel.DeviceCreateData.SelectedCompanyUnitId;
                if (device != null && await _pantheonApiRefPosDeviceClient
                    .ChangeDeviceCompanyUnitId(CurrentUser.PantheonWebApiToken, device))
                {
                    // On success the user goes to Details for the same device; a false return from
                    // the API falls through and shows the form again.
                    return RedirectToAction("Details", new { deviceId = device.DeviceId });
                }
            }

            // Reached when validation fails or the change call returns false; the unit list is
            // fetched again and the posted selection stays selected.
            var fiscalWorkPlaces = Mapper.Map<List<DropdownModel>>(await _fiscalWorkPlaceClient.GetAllAsync(CurrentUser.PantheonWebApiToken));
            editDeviceModel.CompanyUnits = new SelectList(fiscalWorkPlaces, "Id", "Name", editDeviceModel.DeviceCreateData.SelectedCompanyUnitId);
            return View("Create", editDeviceModel);
        }

        [HttpPost]
        public async Task<JsonResult> _DeviceList(GridColumnFilterModel filterModel)
        {
            // The grid filter is mapped to a PagedRequest, passed through the helper with the
            // current HTTP request, and the resulting PosDevice page is turned into DataTables
            // rows of DeviceGridViewModel.
            var request = Mapper.Map<PagedRequest>(filterModel);
            request = DataTablesHelper.SetFilteringData(request, Request);
            var devices = await _pantheonApiRefPosDeviceClient.GetAllDevicesAsync(CurrentUser.PantheonWebApiToken, request);

            var items = DataTablesHelper.GenerateDataTablesResponse<PosDevice, DeviceGridViewModel>(devices, filterModel, null);

            return Json(items, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> ChangeActiveStatus(int deviceId, bool isActive)
        {
            // The outcome is returned as the JSON string "success" or "error", so the caller must
            // compare the text rather than rely on an HTTP status.
            var response = await _pantheonApiRefPosDeviceClient.ChangeActiveStatus(CurrentUser.PantheonWebApiToken, deviceId, isActive);
            if (response)
            {
                return Json("success", JsonRequestBehavior.AllowGet);
            }

            return Json("error", JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<PartialViewResult> _DeviceDetails(int deviceId)
        {
            var device = Mapper.Map<DeviceViewModel>(await _pantheonApiRefPosDeviceClient.GetDeviceById(CurrentUser.PantheonWebApiToken, deviceId));

            device.CompanyUnitId = device.CompanyUnitId;
            // CompanyUnitName is filled from the device's Description. CanChangeCompanyUnit is set
            // to true without a move check, but the Edit post still blocks a change when moves
            // exist.
            device.CompanyUnitName = device.Description;
            device.CanChangeCompanyUnit = true;
            return PartialView("~/Views/Devices/_DeviceDetails.cshtml", device);
        }

        [HttpPost]
        public PartialViewResult _DeviceSettings(DeviceSettingsViewModel deviceSettings)
        {
            // Echoes the posted model back into the partial view without calling any API.
            return PartialView("_DeviceSettings", deviceSettings);
        }

        [HttpPost]
        public async Task<JsonResult> _GetDeviceSettings(DeviceSynchronizationFilterModel filterModel)
        {
            // Default settings are requested for the device before the list is read, and this
            // call's result is not checked.
            await _pantheonApiSettingsClient.CreateDefaultSettings(CurrentUser.PantheonWebApiToken, filterModel.DeviceId);

            var device = await _pantheonApiRefPosDeviceClient.GetDeviceById(CurrentUser.PantheonWebApiToken, filterModel.DeviceId);

            // Four setting names, each scoped to the device's DocType. Three of them have matching
            // cases in TranslateConfiguration.
            var settingsData = new List<SettingsFilterModel>
            {
                new SettingsFilterModel { Name = "company_bank_account", DocType = device.DocType },
                new SettingsFilterModel {Name = "printer_bill_footer", DocType = device.DocType },
                new SettingsFilterModel { Name = "printer_bill_header", DocType = device.DocType },
                new SettingsFilterModel {Name = "printer_more_details_yn", DocType = device.DocType }
            };

            var request = Mapper.Map<DeviceListRequest>(filterModel);
            request = DataTablesHelper.SetFilteringData(request, Request);

            var data = await _pantheonApiSettingsClient.GetSettingsListAsync(CurrentUser.PantheonWebApiToken, settingsData);
            // SELTATIXSetting items are mapped to DeviceSettingsGridItemData rows in the
            // DataTables response shape.
            var dataTableResponse = DataTablesHelper
                                    .GenerateDataTablesResponse<SELTATIXSetting, DeviceSettingsGridItemData>(data, filterModel, null);

            // A row is translated only if its DisplayName still holds the raw setting name,
            // because TranslateConfiguration matches on that field.
            dataTableResponse.data = this.TranslateConfiguration(dataTableResponse.data);
            return Json(dataTableResponse, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> _GetPrintSettings(int deviceId)
        {
            // The same default-settings step as _GetDeviceSettings runs here, but after the device
            // lookup. The three printer size settings come back as a plain list with no paging.
            var device = await _pantheonApiRefPosDeviceClient.GetDeviceById(CurrentUser.PantheonWebApiToken, deviceId);
            await _pantheonApiSettingsClient.CreateDefaultSettings(CurrentUser.PantheonWebApiToken, deviceId);
            var settingsData = new List<SettingsFilterModel>
            {
                new SettingsFilterModel { Name = "printer_A4", DocType = device.DocType },
                new SettingsFilterModel {Name = "printer_80", DocType = device.DocType },
                new SettingsFilterModel { Name = "printer_58", DocType = device.DocType }
            };

            var data = await _pantheonApiSettingsClient.GetSettingsListAsync(CurrentUser.PantheonWebApiToken, settingsData);

            // Each row keeps only Name and TextValue; DisplayName is left unset and no translation
            // is applied.
            var result = data.Items.Select(item => new DeviceSettingsGridItemData { Name = item.Name, Value = item.TextValue }).ToList();

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Changes the items in place and returns the same sequence. Names without a case, such as
        /// printer_A4, keep their raw text, and the flag settings get a " (Y/N)" suffix.
        /// </summary>
        private IEnumerable<DeviceSettingsGridItemData> TranslateConfiguration(IEnumerable<DeviceSettingsGridItemData> data)
        {
            foreach (var item in data)
            {
                switch (item.DisplayName)
                {
                    case "printer_bill_footer":
                        item.DisplayName = Localizer.Loc.PrintFooter;
                        break;

                    case "printer_bill_header":
                        item.DisplayName = Localizer.Loc.PrintHeader;
                        break;

                    case "company_bank_account":
                        item.DisplayName = Localizer.Loc.CompanyBankAccount;
                        break;

                    case "commission_sales":
                        item.DisplayName = Localizer.Loc.CommisionSales + " (Y/N)";
                        break;

                    case "printer_more_details_yn":
                        item.DisplayName = Localizer.Loc.InvoiceMoreDetails + " (Y/N)";
                        break;
                }
            }

            return data;
        }

        /// <summary>
        /// Pages the settings without reordering them, and take is ignored unless skip is given.
        /// With 25 settings, skip 10 and take 10 give TotalItems 25 and settings 11 to 20. Skip 20
        /// and take 10 give TotalItems 25 and 5 items.
        /// </summary>
        private PagedResponseData<DeviceSettingsGridItemData> SortDeviceSettingsList(IEnumerable<SELTATIXSetting> deviceSetting, int? skip = null, int? take = null)
        {
            var result = new PagedResponseData<DeviceSettingsGridItemData>();
            if (skip.HasValue)
            {
                // TotalItems is counted before Skip, so it reports the full count rather than the
                // page size. This enumerates the source once here and again in the Select below.
                result.TotalItems = deviceSetting.Count();
                deviceSetting = deviceSetting.Skip(skip.Value);
                if (take.HasValue)
                {
                    deviceSetting = deviceSetting.Take(take.Value);
                }
            }

            result.Items = deviceSetting.Select(item => new DeviceSettingsGridItemData
            {
                Name = item.Name,
                DisplayName = item.Name,
                Value = item.TextValue
            }).ToList();

            if (!skip.HasValue)
            {
                // Without paging, TotalItems equals the number of rows produced.
                result.TotalItems = result.Items.Count();
            }

            return result;
        }
    }
}
