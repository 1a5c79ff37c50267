/*
 * Serves the back-office page and AJAX endpoints for an employee's various booklets, following the
 * same pattern as the family-members pages: a permission check, then a call to the booklets
 * service. Index loads the employee header, maps it to EmployeeCreateViewModel and attaches the
 * booklet data and map key. Add, save and delete check update or delete rights per worker through
 * IAuthInfo and answer in JSON. BookletDropdownValues returns a serialized list for a searchable
 * dropdown.
 */
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    public class VariousBookletsController : BaseEmlpoyeesController
    {
        private readonly IEmployeesService _employeeService;
        private readonly IVariousBookletsService _variousBookletsService;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private readonly IPantheonApiPostClient _pantheonApiPostClient;
        private readonly IPantheonApiMunicipClient _pantheonApiMunicipClient;

        public VariousBookletsController
            (
            IAuthInfo authInfo,
            IEmployeesService employeesService,
            IVariousBookletsService variousBookletsService,
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IPantheonApiCountryClient pantheonApiCountryClient,
            IPantheonApiPostClient pantheonApiPostClient,
            IPantheonApiMunicipClient pantheonApiMunicipClient
            )
            : base(authInfo, employeesService)
        {
            _employeeService = employeesService;
            _variousBookletsService = variousBookletsService;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiCountryClient = pantheonApiCountryClient;
            _pantheonApiPostClient = pantheonApiPostClient;
            _pantheonApiMunicipClient = pantheonApiMunicipClient;
        }

        [HttpGet]
        [RedirectPersonalMap]
        [SiteHelp(HelpId = "1000000813", ExampleHelpId = "1000003067")]
        public async Task<ActionResult> Index(string id)
        {
            // Runs before any data is loaded; a non-null result is returned as the response.
            var check = CheckVariousBookletsPermissions(id);
            if (check != null)
            {
                return check;
            }

            var employeeData = await _employeeService.GetEmployeeHeaderData(id);
            var employee = Mapper.Map<EmployeeCreateViewModel>(employeeData);
            // If the header data maps to no view model, the user is sent back to the employee
            // list.
            if (employee == null)
            {
                return RedirectToAction("Index", "Employees");
            }
            employee.EmployeeVariousBookletData = await _variousBookletsService.GetEmployeeVariousBookletData(id);
            employee.GoogleApiKey = await _pantheonApiSubjectClient.GetGoogleApiKey(CurrentUser.PantheonWebApiToken);
            // Unlike the family-members page, no ViewBag dropdown data is filled before rendering.
            return View(employee);
        }

        [HttpPost]
        public async Task<JsonResult> AddBooklet(EmployeeVariousBookletData model)
        {
            // Only the worker named on the posted booklet is checked.
            if (!_authInfo.CanUpdateVariousBooklets(model.Worker))
            {
                return Json(new StatusResponse { Status = false, Message = "INVALID_PERMISSIONS" });
            }

            await _variousBookletsService.AddBooklet(model);
            // On success the client gets the Index URL for the same worker so it can reload the
            // page; a refusal returns a StatusResponse instead, so the two reply shapes differ.
            return Json(new { resultUrl = Url.Action("Index", new { id = model.Worker }) });
        }

        [HttpPost]
        public async Task<JsonResult> SaveBooklet(List<EmployeeVariousBookletData> model)
        {
            // Each distinct worker is checked once; a single unauthorised worker rejects every
            // row, and an empty list passes.
            if (model.Select(m => m.Worker).Distinct().Any(worker => !_authInfo.CanUpdateVariousBooklets(worker)))
            {
                return Json(new StatusResponse { Status = false, Message = "INVALID_PERMISSIONS" });
            }

            var result = await _variousBookletsService.SaveBooklet(model);
            return Json(result);
        }

        [HttpDelete]
        public async Task<JsonResult> DeleteBooklet(string worker, int qid)
        {
            if (!_authInfo.CanDeleteVariousBooklets(worker))
            {
                return Json(new { Success = false });
            }

            // qid selects the booklet row to remove; the service's Status becomes the Success
            // flag.
            var result = await _variousBookletsService.DeleteBooklet(worker, qid);
            return Json(new { Success = result.Status });
        }

        /// <param name="searchTerm">Search</param>
        /// <returns>JSON string</returns>
        [HttpGet]
        public async Task<string> BookletDropdownValues(string searchTerm = "")
        {
            var result = await _variousBookletsService.BookletDropdownValues(searchTerm);
            return JsonConvert.SerializeObject(result);
        }

        private ActionResult CheckVariousBookletsPermissions(string id)
        {
            // The access flags are false when id is null or empty; both code lists differ from the
            // family-members check only in their last entry.
            return HandlePermissions(id,
                _authInfo.CanAccessVariousBookletsOwn(id, !string.IsNullOrEmpty(id)),
                _authInfo.CanAccessVariousBookletsOther(id, !string.IsNullOrEmpty(id)),
                new List<string> { "HRKEDELAVCISS", "HRKEDLVCPODATKIO", "HRKEDLVCPODATKIOKNJRAZ" },
                new List<string> { "HRKEDELAVCI", "HRKEDELAVCIPODATKIO", "HRKEDELAVCIPODATKIOKNJRAZ" },
                true);
        }
    }
}
