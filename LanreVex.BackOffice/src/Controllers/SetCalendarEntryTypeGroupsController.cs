/*
 * Backs the calendar entry type groups settings page. Index gathers general parameters, two group
 * lists, time records and work entry type exceptions into one view model, and the other actions
 * save or delete those items as JSON. Each save and delete first checks the inherited _authInfo
 * for the KADEVIDCASA right; if the right is missing, it returns a StatusResponse with Status
 * false and NO_PERMISSIONS. Deletes are GET actions, so their JSON passes AllowGet, and two lookup
 * actions feed Select2 dropdowns.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize()]
    public class SetCalendarEntryTypeGroupsController : SeltatixController
    {
        private readonly ICalendarEntryTypeGroupService _calEntryTypeGroupService;
        private readonly ISetTimeRecordService _setTimeRecordService;
        private readonly ISetWorkHoursService _setWorkHoursService;

        /// <summary>
        /// authInfo goes to the base class, which exposes it as _authInfo for the permission checks
        /// below.
        /// </summary>
        public SetCalendarEntryTypeGroupsController(
            IAuthInfo authInfo,
            ICalendarEntryTypeGroupService calEntryTypeGroupService,
            ISetTimeRecordService setTimeRecordService,
            ISetWorkHoursService setWorkHoursService) : base(authInfo)
        {
            _calEntryTypeGroupService = calEntryTypeGroupService;
            _setTimeRecordService = setTimeRecordService;
            _setWorkHoursService = setWorkHoursService;
        }

        public async Task<ActionResult> Index()
        {
            this.SetHelpUrl("1000000828");
            this.SetExampleHelpUrl("1000003495");

            // The service calls are awaited one after another. The two GetCalendarEntryTypeGroups
            // calls differ only in the code passed: M fills Snacks and O fills BreakOuts.
            var model = await _calEntryTypeGroupService.GetParams();

            var calendarParams = new SetCalendarEntryTypeGroupsViewModel
            {
                DateBegin = model.DateBegin,
                WorkPlan = model.WorkPlan,
                Snacks = await _calEntryTypeGroupService.GetCalendarEntryTypeGroups("M"),
                BreakOuts = await _calEntryTypeGroupService.GetCalendarEntryTypeGroups("O"),
                TimeRecords = await _setTimeRecordService.GetSetTimeRecords(),
                Exceptions = await _calEntryTypeGroupService.GetWorkEntryTypeExceptions()
            };

            return View(calendarParams);
        }

        // GET: Delete
        [HttpGet]
        public async Task<JsonResult> Delete(int anQid)
        {
            // Permission is checked before any service call, so a user without delete rights
            // changes nothing and gets a normal JSON reply rather than an HTTP error.
            if (!_authInfo.CanDelete("KADEVIDCASA"))
            {
                return Json(new StatusResponse { Status = false, Message = "NO_PERMISSIONS" }, JsonRequestBehavior.AllowGet);
            }

            var result = await _calEntryTypeGroupService.Delete(anQid);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        // POST: Add/Edit
        [HttpPost]
        public async Task<JsonResult> Save(CalendarEntryTypeGroup model)
        {
            if (!_authInfo.CanUpdate("KADEVIDCASA"))
            {
                return Json(new StatusResponse { Status = false, Message = "NO_PERMISSIONS" });
            }

            // Update rights cover both adding and editing; the model goes to the service whole,
            // and its status is returned as is.
            var status = await _calEntryTypeGroupService.Save(model);

            return Json(status);
        }

        // GET: Set Delete
        [HttpGet]
        public async Task<JsonResult> DeleteSetItem(int anQid)
        {
            if (!_authInfo.CanDelete("KADEVIDCASA"))
            {
                return Json(new StatusResponse { Status = false, Message = "NO_PERMISSIONS" }, JsonRequestBehavior.AllowGet);
            }

            // Time record deletes go through the time record service, not the group service.
            var result = await _setTimeRecordService.Delete(anQid);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        // POST: Set Add\Edit
        [HttpPost]
        public async Task<JsonResult> SaveSetItem(SetTimeRecord model)
        {
            if (!_authInfo.CanUpdate("KADEVIDCASA"))
            {
                return Json(new StatusResponse { Status = false, Message = "NO_PERMISSIONS" });
            }

            var status = await _setTimeRecordService.Save(model);

            return Json(status);
        }

        // GET: Exception Delete
        [HttpGet]
        public async Task<JsonResult> DeleteWorkEntryTypeException(int anQid)
        {
            if (!_authInfo.CanDelete("KADEVIDCASA"))
            {
                return Json(new StatusResponse { Status = false, Message = "NO_PERMISSIONS" }, JsonRequestBehavior.AllowGet);
            }

            var result = await _calEntryTypeGroupService.DeleteWorkEntryTypeException(anQid);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> SaveWorkEntryTypeException(CalendarWorkEntryTypeException model)
        {
            if (!_authInfo.CanUpdate("KADEVIDCASA"))
            {
                return Json(new StatusResponse { Status = false, Message = "NO_PERMISSIONS" });
            }

            var result = await _calEntryTypeGroupService.SaveWorkEntryTypeException(model);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public JsonResult GetWeekdays(string searchTerm)
        {
            // Weekday items are narrowed by searchTerm for the Select2 dropdown; no permission
            // check applies to this lookup.
            var result = Select2Helper.ToSelect2DropdownItems(DateTimeHelper.GetWeekdays(true), searchTerm);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetSetWhTypes(string searchTerm)
        {
            var result = await _setWorkHoursService.GetLookups();
            var whTypes = WorkHoursHelper.GetShiftTypes();

            foreach (var item in result)
            {
                // Each lookup's Name arrives holding a shift type key and is replaced by the
                // matching shift type name, compared as text. For example, a Name of 2 becomes the
                // Name of the shift type whose Key is 2. With no match, or when GetShiftTypes
                // returns null, Name becomes an empty string.
                item.Name = whTypes?.FirstOrDefault(q => q.Key.ToString() == item.Name)?.Name ?? string.Empty;
            }

            var response = Select2Helper.ToSelect2DropdownItems(result, searchTerm, true);

            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<CalendarEntryTypeGroupParam> SaveParams(CalendarEntryTypeGroupParam calendarParams)
        {
            if (!_authInfo.CanUpdate("KADEVIDCASA"))
            {
                // Without update rights this returns null instead of a StatusResponse, which MVC
                // turns into an empty response. Otherwise, the returned object is written through
                // its string conversion, not as JSON.
                return null;
            }
            
            return await _calEntryTypeGroupService.SaveParams(calendarParams);
        }
    }
}
