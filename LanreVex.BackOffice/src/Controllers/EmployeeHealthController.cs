/*
 * Serves an employee's health-status and disability page and the AJAX endpoints that add, save and
 * delete those records. Index first runs an access check built on HandlePermissions and returns
 * that check's result when it is not null. Only then does Index load the header, health data, the
 * Google key and the periods. The add actions return row partials, or a NoPermissions partial that
 * lists the missing permission codes. Save and delete return JSON, and on refusal they send a
 * StatusResponse whose Message is "PERMISSIONS".
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using static LanreVex.WebApi.Contracts.Enums.Permissions;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    public class EmployeeHealthController : BaseEmlpoyeesController
    {
        private readonly IEmployeesService _employeeService;
        private readonly IEmployeeHealthService _employeeHealthService;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;

        public EmployeeHealthController(
            IEmployeesService employeesService, 
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IEmployeeHealthService employeeHealthService, 
            IAuthInfo authInfo
            ) : base(authInfo, employeesService)
        {
            _employeeService = employeesService;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _employeeHealthService = employeeHealthService;
        }

        [HttpGet]
        [RedirectPersonalMap]
        [SiteHelp(HelpId = "1000000813", ExampleHelpId = "1000003067")]
        public async Task<ActionResult> Index(string id)
        {
            // A non-null ActionResult from the check becomes the response in place of the page.
            var employeeHealthDisabilityPermittedAction = CheckEmployeeHealthDisabilityAccessPermissions(id);

            if (employeeHealthDisabilityPermittedAction != null)
            {
                return employeeHealthDisabilityPermittedAction;
            }
            var employeeHeaderData = await _employeeService.GetEmployeeHeaderData(id);
            var employee = Mapper.Map<EmployeeCreateViewModel>(employeeHeaderData);
            // A null mapping result sends the user back to the employee list.
            if (employee == null)
            {
                return RedirectToAction("Index", "Employees");
            }

            employee.EmployeeHealthData = await _employeeHealthService.GetEmployeeHealthData(id);
            employee.GoogleApiKey = await _pantheonApiSubjectClient.GetGoogleApiKey(CurrentUser.PantheonWebApiToken);

            // Periods are placed in ViewBag for the page's view.
            ViewBag.Periods = await _employeeHealthService.GetPeriods();

            return View(employee);
        }

        [HttpPost]
        public async Task<ActionResult> AddEmployeeHealth(EmployeeHealth model)
        {
            if (!_authInfo.CanUpdateEmployeeHealthStatusDisability(model.Worker))
            {
                // The code reported is the first one when the worker is the caller's own, and the
                // second otherwise. It is joined with commas for the NoPermissions view.
                ViewBag.Permissions = string.Join(",", _authInfo.GetMissingPermissions(new List<string> { model.Worker == _authInfo.WorkerCode() ? "HRKEDLVCZDRAVSTVENOINVALID" : "HRKEDELAVCIZDRAVSTVENOINVALID" }));

                return PartialView("~/Views/Account/NoPermissions.cshtml");
            }
            var result = await _employeeHealthService.AddEmployeeHealth(model);
            // The rendered row is returned so the client can insert it into the page.
            return PartialView("_EmployeeHealthRow", result);
        }

        [HttpPost]
        public async Task<JsonResult> SaveAllEmployeeHealthData(EmployeeHealthData model)
        {
            // The first health entry's worker is used if there is one, otherwise the first
            // disability entry's worker, otherwise "". For example, no health entries and
            // disability entries for "W1" give "W1".
            var emplId = model.EmployeeHealth.Count > 0 ? model.EmployeeHealth.FirstOrDefault().Worker : (model.EmployeeDisability.Count > 0 ? model.EmployeeDisability.FirstOrDefault().Worker : "");
            // The whole model is refused if any single entry, health or disability, names a worker
            // the caller may not update.
            if (!_authInfo.CanUpdateEmployeeHealthStatusDisability(emplId)
                || model.EmployeeHealth.Any(h => !_authInfo.CanUpdateEmployeeHealthStatusDisability(h.Worker))
                || model.EmployeeDisability.Any(d => !_authInfo.CanUpdateEmployeeHealthStatusDisability(d.Worker)))
            {
                // The HTTP status is left unchanged here; the client learns of the refusal from
                // Status false and the message.
                return Json(new StatusResponse { Status = false, Message = "PERMISSIONS" });
            }
            var result = await _employeeHealthService.SaveAllEmployeeHealthData(model);
            return Json(result);
        }

        [HttpDelete]
        public async Task<JsonResult> DeleteEmployeeHealth(string worker, int id)
        {
            if (!_authInfo.CanDeleteEmployeeHealthStatusDisability(worker))
            {
                return Json(new StatusResponse { Status = false, Message = "PERMISSIONS" });
            }

            var result = await _employeeHealthService.DeleteEmployeeHealth(worker, id);
            // A null service result yields success: null.
            return Json(new { success = result?.Status});
        }

        [HttpPost]
        public async Task<ActionResult> AddEmployeeDisability(EmployeeDisability model)
        {
            if (!_authInfo.CanUpdateEmployeeHealthStatusDisability(model.Worker))
            {
                ViewBag.Permissions = string.Join(",", _authInfo.GetMissingPermissions(new List<string> { model.Worker == _authInfo.WorkerCode() ? "HRKEDLVCZDRAVSTVENOINVALID" : "HRKEDELAVCIZDRAVSTVENOINVALID" }));

                return PartialView("~/Views/Account/NoPermissions.cshtml");
            }

            var result = await _employeeHealthService.AddEmployeeDisability(model);
            // Periods are loaded again alongside the new row, as Index does for the full page.
            ViewBag.Periods = await _employeeHealthService.GetPeriods();
            return PartialView("_EmployeeDisabilityRow", result);
        }

        [HttpDelete]
        public async Task<JsonResult> DeleteEmployeeDisability(string worker, string periodStart)
        {
            if (!_authInfo.CanDeleteEmployeeHealthStatusDisability(worker))
            {
                return Json(new StatusResponse { Status = false, Message = "PERMISSIONS" });
            }

            // A disability record is identified by worker and period-start string, not by a
            // numeric id as health records are.
            var result = await _employeeHealthService.DeleteEmployeeDisability(worker, periodStart);
            return Json(new { success = result?.Status});
        }

        private ActionResult CheckEmployeeHealthDisabilityAccessPermissions(string id)
        {
            // The own and others access checks come with the single permission code to report for
            // each case. These are the same two codes used by the add actions.
            return HandlePermissions(id,
                _authInfo.CanAccessEmployeeHealthStatusDisabilityOwn(id),
                _authInfo.CanAccessEmployeeHealthStatusDisabilityOthers(id),
                new List<string> { "HRKEDLVCZDRAVSTVENOINVALID" },
                new List<string> { "HRKEDELAVCIZDRAVSTVENOINVALID" }, true);
        }
    }
}
