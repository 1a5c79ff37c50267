/*
 * Serves time attendance data from the time record service. The index sends the browser to a
 * separate UI address. Records for a filter come back as a partial view, and the same filter
 * drives a spreadsheet export that is written straight into the response.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex_Data.Localizations;
using LanreVex.WebApi.Contracts;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Controllers;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1000000846", ExampleHelpId = "1000003273")]
    public class TimeAttendanceController : SeltatixController
    {
        private readonly ITimeRecordService _timeRecordService;

        public TimeAttendanceController(
            IAuthInfo authInfo,
            ITimeRecordService timeRecordService
        ): base(authInfo)
        {
            _timeRecordService = timeRecordService;
        }

        public async Task<ActionResult> Index()
        {
            // A permanent 301 redirect, which browsers may cache and repeat without calling this
            // action again.
            return RedirectPermanent(SeltatixUiRedirectHelper.TimeAttendance());
        }

        public async Task<PartialViewResult> Records(TimeRecordFilterRequest filterModel)
        {
            var model = await _timeRecordService.GetAttendances(filterModel);
            return PartialView("_Records", model);
        }

        /// <summary>
        /// Returns no ActionResult, because the method writes the file bytes into the response
        /// itself.
        /// </summary>
        public async Task ExportToExcel(TimeRecordFilterRequest filterModel)
        {
            var content = await _timeRecordService.ExportToExcel(filterModel);
            // Clear drops any output already buffered, so only the file bytes are sent.
            Response.Clear();
            Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
            // The attachment disposition makes the browser download the file. Its name is a
            // localized string with .xlsx appended.
            Response.AddHeader("content-disposition", $"attachment; filename={Localizer.Loc.SalaryImportExcelFileName}.xlsx");
            Response.BinaryWrite(content);
            // End finishes the request so nothing further is written after the file.
            Response.End();
        }
    }
}
