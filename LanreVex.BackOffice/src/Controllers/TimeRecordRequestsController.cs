/*
 * Handles time record requests. The index page model comes from the service, with two query values
 * added. A posted grid filter is mapped and given DataTables filtering data for a listing. New
 * requests are rejected when their range is reversed before reaching the service. Small GET
 * lookups return the confirmation count, a worker's active leaders and a worker's contact.
 */
using System;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.WorkHours;
using Microsoft.CSharp.RuntimeBinder;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1000001152", ExampleHelpId = "1000003275")]
    public class TimeRecordRequestsController : Controller
    {
        private readonly ITimeRecordService _timeRecordService;


        public TimeRecordRequestsController(ITimeRecordService timeRecordService)
        {
            _timeRecordService = timeRecordService;
        }

        public async Task<ActionResult> Index(string newIds, bool? wfId)
        {
            var model = await _timeRecordService.GetTaRequests();

            // Both values come from the query and reach the view unchanged; either may be null.
            model.NewIds = newIds;
            model.IsWFAbsenceExist = wfId;

            return View(model);
        }

        [HttpPost]
        public async Task<JsonResult> CalendarRequestList(CalendarApproveGridFilterModel filterModel)
        {
            // AutoMapper turns the grid filter into the service request. The original filter model
            // is still passed to the service alongside it.
            var request = Mapper.Map<CalendarApproveRequest>(filterModel);

            // Adds filtering data read from the raw HTTP request, which the bound filter model
            // does not carry.
            request = DataTablesHelper.SetFilteringData(request, Request);

            var response = await _timeRecordService.GetCalendarApprovesAsync(request, filterModel);

            // DenyGet matches the HttpPost-only action.
            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<ActionResult> AddRequest(CalendarApprove request)
        {
            // Checked only when both ends are set. For 9:00 to 8:00 on one day the time message is
            // used; for the 5th to the 3rd, the date message.
            if (request.DateTimeFrom != null && request.DateTimeTo != null && request.DateTimeFrom > request.DateTimeTo)
            {
                var response = new StatusResponse
                {
                    Status = false,
                    Message = request.DateTimeFrom.Value.Date == request.DateTimeTo.Value.Date
                        ? Localizer.Loc.StartTimeMustBeGreaterThenEndTime
                        : Localizer.Loc.DateStartGreaterThanDateEnd,
                };

                // The response is serialized to a JSON string and then wrapped by Json again, so
                // the client receives a JSON-encoded string, the same shape as the success path
                // below.
                return Json(JsonConvert.SerializeObject(response), JsonRequestBehavior.AllowGet);
            }

            var model = await _timeRecordService.AddNewRequest(request);

            return Json(JsonConvert.SerializeObject(model), JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Read-only lookups, so GET is allowed on the JSON results.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetConfirmationStatusNumber()
        {
            var response = await _timeRecordService.GetConfirmationStatusNumber();

            return Json(response, JsonRequestBehavior.AllowGet);
        }
        [HttpGet]
        public async Task<JsonResult> GetWorkerActiveLeaders(string worker)
        {
            var response = await _timeRecordService.GetWorkerActiveLeaders(worker);
            return Json(response, JsonRequestBehavior.AllowGet);
        }
        [HttpGet]
        public async Task<string> GetWorkerContact(string worker)
        {
            // The service's string becomes the raw response body.
            return await _timeRecordService.GetWorkerContact(worker);
        }
    }
}
