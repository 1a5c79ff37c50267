/*
 * Serves an employee's education page and the AJAX endpoints behind it. Index builds the view
 * model from three sources: the employee header data, the current and historical education
 * records, and static type lists. The save, edit and delete actions first check the caller's
 * permission for the worker named in the request. Refused requests get HTTP 403, and allowed ones
 * are passed to IEmployeeEducationsService. The lookup actions pass a search term to a service and
 * return the items as JSON that GET requests are allowed to read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    public class EmployeeEducationsController : BaseEmlpoyeesController
    {
        /// <summary>
        /// The same service instance is also handed to the base constructor; this copy is used for
        /// the header lookup in Index.
        /// </summary>
        private readonly IEmployeesService _employeesService;
        private readonly ISubjectsService _subjectService;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IEmployeeEducationsService _employeeEducationsService;

        public EmployeeEducationsController(
            IAuthInfo authInfo,
            IEmployeesService employeesService, 
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IEmployeeEducationsService employeeEducationsService,
            ISubjectsService subjectService
            ) : base(authInfo, employeesService)
        {
            _employeesService = employeesService;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _employeeEducationsService = employeeEducationsService;
            _subjectService = subjectService;
        }

        [HttpGet]
        [RedirectPersonalMap]
        [SiteHelp(HelpId = "1000000813", ExampleHelpId = "1000003067")]
        public async Task<ActionResult> Index(string id)
        {
            var employeeHeaderData = await _employeesService.GetEmployeeHeaderData(id);
            var employee = Mapper.Map<EmployeeCreateViewModel>(employeeHeaderData);
            // A null mapping result sends the user back to the employee list instead of rendering
            // the page without an employee.
            if (employee == null)
            {
                return RedirectToAction("Index", "Employees");
            }
            var educationData = await _employeeEducationsService.GetEducationsByWorkerAsync(id);
            // educationData may be null; the null-conditional leaves both properties null instead
            // of throwing.
            employee.CurrentEducation = educationData?.CurrentEducation;
            employee.Educations = educationData?.EducationsHistory;
            // The key is fetched with the signed-in user's Pantheon token, so it depends on that
            // token being valid.
            employee.GoogleApiKey = await _pantheonApiSubjectClient.GetGoogleApiKey(CurrentUser.PantheonWebApiToken);
            // Each key/value pair becomes a Select2Response, the shape the dropdowns on the page
            // consume.
            ViewBag.SchoolEducationTypes = SchoolEducationTypes.Types.Select(x => new Select2Response {Key = x.Key,Value = x.Value});
            ViewBag.ProfessionalCompetenceTypes = ProfessionalCompetenceTypes.Types.Select(x => new Select2Response {Key = x.Key,Value = x.Value});

            return View(employee);
        }

        [HttpPost]
        public async Task<ActionResult> SaveCurrentEducationData(EmployeeEducation model)
        {
            // The permission is checked against the worker carried in the posted model, not
            // against a route value.
            if (!_authInfo.CanUpdateEducationAttainment(model.Worker))
            {
                // A refusal is a 403 with an empty body, so the client must check the status code,
                // not the content.
                HttpContext.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                return new EmptyResult();
            }

            await _employeeEducationsService.SaveCurrentEducationData(model);
            // On success the client receives a URL back to this worker's Index page and navigates
            // to it.
            return Json(new { redirectUrl = Url.Action("Index",new { id = model.Worker})});
        }

        [HttpPut]
        public async Task<ActionResult> EditEducationHistory(List<EmployeeEducation> educations)
        {
            // Permission is checked for the worker on every entry in the list. An empty list skips
            // the check and goes straight to the service.
            if (educations.Any(e => e != null &&
                !_authInfo.CanUpdateEducationAttainment(e.Worker)))
            {
                // This branch runs when any non-null entry names a worker the caller may not
                // update; null entries are not checked here.
                HttpContext.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                return new EmptyResult();
            }
            var result = await _employeeEducationsService.EditEducationHistory(educations);
            return Json(new { success = result.Status});
        }

        [HttpDelete]
        public async Task<JsonResult> DeleteEducationHistory(string worker, int educationId)
        {
            // Deleting needs its own delete permission, separate from the update permission used
            // by the save and edit actions.
            if (!_authInfo.CanDeleteEducationAttainment(worker))
            {
                HttpContext.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                // The body is an empty JSON string; the 403 status carries the refusal.
                return Json("");
            }
            var result = await _employeeEducationsService.DeleteEducationHistory(worker, educationId);
            // A null service result yields success: null rather than false.
            return Json(new { success = result?.Status});
        }

        [HttpGet]
        public async Task<JsonResult> GetProfessionLookupItems(string searchTerm = "")
        {
            // Professions come from ISubjectsService, while the other lookups use the education
            // service; an omitted searchTerm arrives as "".
            var result = await _subjectService.ProfessionDropdownValues(searchTerm);
            // AllowGet is needed because MVC's Json result rejects GET requests by default.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetSchoolLookupItems(string searchTerm = "")
        {
            var result = await _employeeEducationsService.GetSchoolLookupItems(searchTerm);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetEducationPerformersLookupItems(string searchTerm = "")
        {
            var result = await _employeeEducationsService.GetEducationPerformersLookupItems(searchTerm);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetEducationLevelsLookupItems(string searchTerm = "")
        {
            var result = await _employeeEducationsService.GetEducationLevelsLookupItems(searchTerm);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetEducationTypesLookupItems(string searchTerm = "")
        {
            var result = await _employeeEducationsService.GetEducationTypesLookupItems(searchTerm);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetEducationProfQualiLvlLookupItems(string searchTerm = "")
        {
            var result = await _employeeEducationsService.GetEducationProfQualiLvlLookupItems(searchTerm);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetEducationFieldsLookupItems(string searchTerm = "")
        {
            var result = await _employeeEducationsService.GetEducationFieldsLookupItems(searchTerm);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetEducationTreineeYrs(string searchTerm = "")
        {
            // Same pattern as the other lookups: the term is passed through unchanged and the
            // result is returned as GET-readable JSON.
            var result = await _employeeEducationsService.GetEducationTreineeYrs(searchTerm);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
