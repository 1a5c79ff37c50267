/*
 * Serves the back-office pages and AJAX endpoints for work-hour definitions, their items and work
 * plans. Index, Create and Edit build view models from the two injected services and resolve
 * display names by comparing lookup keys as strings. The grid, lookup and dropdown actions return
 * JSON for client scripts. Save, SaveItem, SaveWorkPlan, DeleteItem and DeleteWorkPlan each first
 * check the user's update or delete right on one shared permission key, and return a
 * NO_PERMISSIONS status when that right is missing. Every entry-type lookup uses the same
 * calendar-type constant, so defaults and dropdowns come from one list.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary> Контролер - Работно време лица </summary>
    [SiteHelp(HelpId = "1000000653", ExampleHelpId = "1000003494")]
    public class SetWorkHoursController : SeltatixController
    {
        private readonly ISetWorkHoursService _setWorkHoursService;
        private readonly ISetCalendarService _setCalendarService;
        /// <summary>
        /// Calendar type passed to every GetCalendarEntryTypes call here, so Create, Edit and the
        /// entry-type dropdown all read the same list.
        /// </summary>
        private const string DefaultCalendarType = "6";
        /// <summary>
        /// Entry-type key preselected on new and edited records; its display text is found by
        /// matching this string against each lookup key's ToString().
        /// </summary>
        private const string DefaultEntryType = "RDC";
        public SetWorkHoursController(IAuthInfo authInfo, ISetWorkHoursService setWorkHoursService, ISetCalendarService setCalendarService) : base(authInfo)
        {
            _setWorkHoursService = setWorkHoursService;
            _setCalendarService = setCalendarService;
        }

        public async Task<ActionResult> Index()
        {
            SetCalendarViewModel filterModel = new SetCalendarViewModel
            {
                Items = await _setCalendarService.GetCalendars()
            };
            // Description is the comma-joined names of all calendars, e.g. "A, B"; an empty list
            // gives an empty string.
            filterModel.Description = string.Join(", ", filterModel.Items.Select(q => q.Name));

            // Departments are loaded once with an empty search term and matched to each calendar
            // in memory; both keys are compared as strings so numeric and string ids still match,
            // and an unmatched id leaves Department null.
            var depts = await _setCalendarService.GetDepartments(string.Empty);
            foreach (var item in filterModel.Items)
                item.Department = depts.FirstOrDefault(q => q.Key.ToString() == item.DepartmentId.ToString())?.Name;

            return View(filterModel);
        }
        [HttpPost]
        public async Task<JsonResult> ListM(BaseGridFilterModel filterModel)
        {
            TaHourWorkMRequest request = Mapper.Map<TaHourWorkMRequest>(filterModel);

            // Adds grid filtering data read from the current HTTP request to the request mapped
            // from the filter model; the service then receives both the request and the original
            // filter.
            request = DataTablesHelper.SetFilteringData(request, Request);

            var response = await _setWorkHoursService.GetSetWorkHoursAsync(request, filterModel);

            return Json(response, JsonRequestBehavior.DenyGet);
        }
        [HttpGet]
        public async Task<ActionResult> Create()
        {
            var items = await _setWorkHoursService.GetCalendarEntryTypes(DefaultCalendarType, "");
            // When no entry type has the default key, DefaultEntryType is still set but
            // DefaultEntryTypeText stays null.
            var defaultEntryType = items.FirstOrDefault(q => q.Key.ToString() == DefaultEntryType);
            SetWorkHourViewModel model = new SetWorkHourViewModel
            {
                IsNew = true,
                DefaultEntryType = DefaultEntryType,
                DefaultEntryTypeText = defaultEntryType?.Name,
                WorkHourM = new TaHourWorkM()
            };

            return View("CreateEdit", model);
        }
        [HttpGet]
        public async Task<ActionResult> Edit(string acCode)
        {
            TaHourWorkM setWorkHours = await _setWorkHoursService.GetSetWorkHoursByAcCodeAsync(acCode);
            var items = await _setWorkHoursService.GetCalendarEntryTypes(DefaultCalendarType, "");

            // Entry types are fetched before this check; an unknown or empty code falls back to
            // the blank Create form instead of an error.
            if (setWorkHours == null)
                return await Create();

            SetWorkHourViewModel model = new SetWorkHourViewModel
            {
                EtBeforeText = items?.FirstOrDefault(q => q.Key.ToString() == setWorkHours.EtBefore)?.Name,
                EtAfterText = items?.FirstOrDefault(q => q.Key.ToString() == setWorkHours.EtAfter)?.Name,
                ShiftTypeText = WorkHoursHelper.GetShiftTypeText(setWorkHours.ShiftType),
                DefaultEntryType = DefaultEntryType,
                DefaultEntryTypeText = items.FirstOrDefault(q => q.Key.ToString() == DefaultEntryType)?.Name,
                WorkHourM = setWorkHours
            };

            // Each item's ShiftTypeText becomes the name of the entry type whose key matches its
            // Et value, or an empty string when none matches.
            foreach (var item in setWorkHours.Items)
                item.ShiftTypeText = items.FirstOrDefault(q => q.Key.ToString() == item.Et)?.Name ?? string.Empty;
            return View("CreateEdit", model);
        }
        [HttpPost]
        public async Task<JsonResult> Save(TaHourWorkM model)
        {
            if (!_authInfo.CanUpdate("HRSIFURADELOVNICAS"))
            {
                return Json(new StatusResponse()
                {
                    Status = false,
                    Message = "NO_PERMISSIONS"
                });
            }

            // Trimming before the lookup makes " A1 " and "A1" the same code; a null code stays
            // null.
            model.AcCode = model.AcCode?.Trim();
            TaHourWorkM response = await _setWorkHoursService.GetSetWorkHoursByAcCodeAsync(model.AcCode);
            // Code uniqueness check: if the code already belongs to a record with another AnQid
            // (e.g. a new model with AnQid 0 against an existing record with AnQid 5), the
            // submitted model is echoed back unsaved; an equal AnQid means an edit of that same
            // record and proceeds.
            if (response != null && model.AnQid != response.AnQid)
            {
                return Json(model);
            }

            TaHourWorkM result = await _setWorkHoursService.Save(model);
            return Json(result);
        }
        [HttpPost]
        public async Task<JsonResult> DeleteWorkPlan(int anQid)
        {
            if (!_authInfo.CanDelete("HRSIFURADELOVNICAS"))
            {
                return Json(new StatusResponse()
                {
                    Status = false,
                    Message = "NO_PERMISSIONS"
                }, JsonRequestBehavior.AllowGet);
            }

            // Deletion goes through the calendar service by AnQid, and its status response is
            // passed straight to the client.
            StatusResponse response = await _setCalendarService.DeleteAsync(anQid);
            return Json(response, JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public async Task<JsonResult> SaveWorkPlan(SetWorkHourItem model)
        {
            if (!_authInfo.CanUpdate("HRSIFURADELOVNICAS"))
                return Json(new StatusResponse()
                {
                    Status = false,
                    Message = "NO_PERMISSIONS"
                });
            var response = await _setCalendarService.SaveAsync(model);

            // Display fields are filled only for a non-null save result; the begin date comes from
            // the submitted model, not the response, formatted with the localized date format, and
            // a missing date gives an empty string.
            if (response != null)
            {
                var depts = await _setCalendarService.GetDepartments(string.Empty);
                response.Department = depts.FirstOrDefault(q => q.Key.ToString() == response.DepartmentId.ToString())?.Name;
                response.DateBeginFormatted = model.DateBegin?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateFormat) ?? string.Empty;
            }

            return Json(response, JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public ActionResult WorkPlanTableRow(SetWorkHourItem model)
        {
            // Renders one table row from the posted item without saving anything.
            return PartialView("_WorkPlanTableRowPartial", model);
        }
        [HttpGet]
        public JsonResult GetShiftTypes()
        {
            // Each shift-type key is turned into a string and mapped to its display text, giving
            // Key and Value pairs.
            var lookupList = WorkHoursHelper.GetShiftTypes().Select(q => new { q.Key, Value = WorkHoursHelper.GetShiftTypeText(q.Key.ToString()) });
            return Json(lookupList, JsonRequestBehavior.AllowGet);
        }
        [HttpGet]
        public JsonResult GetDelayDays()
        {
            var lookupList = WorkHoursHelper.GetDelayDays().Select(q => new { q.Key, Value = q.Name });
            return Json(lookupList, JsonRequestBehavior.AllowGet);
        }
        [HttpGet]
        public JsonResult GetHours()
        {
            var lookupList = WorkHoursHelper.GetHours().Select(q => new { q.Key, Value = q.Name });
            return Json(lookupList, JsonRequestBehavior.AllowGet);
        }
        [HttpGet]
        public async Task<JsonResult> GetCalendarEntryTypes(string searchTerm = "")
        {
            var entryTypes = await _setWorkHoursService.GetCalendarEntryTypes(DefaultCalendarType, searchTerm);
            // The search term narrows the entry types of the fixed calendar type, and the results
            // are converted to Select2 items.
            return Json(entryTypes.ToSelect2DropdownItems(), JsonRequestBehavior.AllowGet);
        }
        [HttpGet]
        public async Task<JsonResult> GetDepts(string searchTerm)
        {
            var result = (await _setCalendarService.GetDepartments(searchTerm)).ToSelect2DropdownItems(showCode: false);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        [HttpGet]
        public async Task<JsonResult> GetCodes(string searchTerm)
        {
            var result = (await _setCalendarService.GetCodes(searchTerm)).ToSelect2DropdownItems(showCode: false);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpDelete]
        public async Task<JsonResult> DeleteItem(int anQid, int delayDays)
        {
            if (!_authInfo.CanDelete("HRSIFURADELOVNICAS"))
            {
                return Json(new StatusResponse()
                {
                    Status = false,
                    Message = "NO_PERMISSIONS"
                });
            }

            // The service result is not inspected; once the call completes without throwing, an OK
            // status is returned.
            await _setWorkHoursService.DeleteItem(anQid, delayDays);
            return Json(StatusResponse.Ok());
        }

        [HttpPost]
        public async Task<JsonResult> SaveItem(TaHourWorkSave model)
        {
            if (!_authInfo.CanUpdate("HRSIFURADELOVNICAS"))
            {
                return Json(new StatusResponse()
                {
                    Status = false,
                    Message = "NO_PERMISSIONS"
                });
            }
            var response = await _setWorkHoursService.SaveItem(model);
            return Json(response);
        }
        [HttpGet]
        public async Task<JsonResult> GetWorkPlanNames()
        {
            var response = await _setCalendarService.GetNames();
            return Json(response, JsonRequestBehavior.AllowGet);
        }
        public ActionResult SideMenu(string keywords, string activeId)
        {
            // Menu items are built from the current auth info, then filtered by SideMenuHelper
            // using keywords and activeId.
            return View("_SideMenu", SideMenuHelper.GetFilteredItems(WorkHoursHelper.GetMenuItems(_authInfo), keywords, activeId));
        }
    }
}
