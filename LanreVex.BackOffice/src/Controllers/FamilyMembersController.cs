/*
 * Serves the back-office page and AJAX endpoints for an employee's family members: listing them,
 * adding a row, saving edited rows in bulk and deleting one. Each action checks the caller's
 * rights before calling the family-members service, either through the injected IAuthInfo or
 * through the base controller's HandlePermissions. When a check fails, the action returns an error
 * payload or redirect instead. Views that render rows rely on GetFamilyMemberDropdownData having
 * filled ViewBag first. Lookup data such as countries, municipalities and post-code regions comes
 * from the Pantheon API clients, each called with the current user's token.
 */
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    public class FamilyMembersController : BaseEmlpoyeesController
    {
        private readonly IFamilyMembersService _familyMembersService;
        private readonly IEmployeesService _employeeService;
        /// <summary>
        /// The Pantheon clients hold no token of their own; every call below passes
        /// CurrentUser.PantheonWebApiToken.
        /// </summary>
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private readonly IPantheonApiPostClient _pantheonApiPostClient;
        private readonly IPantheonApiMunicipClient _pantheonApiMunicipClient;

        public FamilyMembersController
            (
            IAuthInfo authInfo,
            IFamilyMembersService familyMembersService,
            IEmployeesService employeesService,
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IPantheonApiCountryClient pantheonApiCountryClient,
            IPantheonApiPostClient pantheonApiPostClient,
            IPantheonApiMunicipClient pantheonApiMunicipClient
            )
            : base(authInfo, employeesService)
        {
            _familyMembersService = familyMembersService;
            _employeeService = employeesService;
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
            // The permission check runs before any employee data is loaded; a non-null result is
            // the response to send in place of the page.
            var check = CheckFamilyMemberPermissions(id);
            if (check != null)
            {
                return check;
            }

            var employeeData = await _employeeService.GetEmployeeHeaderData(id);
            var employee = Mapper.Map<EmployeeCreateViewModel>(employeeData);
            // If the header data maps to no view model, the user is sent back to the employee list
            // rather than shown an empty page.
            if (employee == null)
            {
                return RedirectToAction("Index", "Employees");
            }
            employee.EmployeeFamilyMember = await _familyMembersService.GetEmployeeFamilyMembersData(id);
            employee.GoogleApiKey = await _pantheonApiSubjectClient.GetGoogleApiKey(CurrentUser.PantheonWebApiToken);

            // Fills the ViewBag lookup lists that the view reads, so it must run before View is
            // returned.
            await GetFamilyMemberDropdownData(id);

            return View(employee);
        }

        [HttpPost]
        public async Task<ActionResult> AddFamilyMember(EmployeeFamilyMember model)
        {
            // Update rights are checked for the worker named in the posted row, with own and other
            // flags plus two code lists handed to the base HandlePermissions.
            var check = HandlePermissions(
                model.AcWorker,
                _authInfo.CanUpdateFamilyMemberOwn(model.AcWorker),
                _authInfo.CanUpdateFamilyMemberOther(model.AcWorker),
                new List<string> { "HRKEDLVCPODATKIOOSNOVNI", "HRKEDLVCPODATKIODC" },
                new List<string> { "HRKEDELAVCIPODATKIOOSNOVNI", "HRKEDELAVCIPODATKIODC" },
                true);
            if (check != null)
            {
                return check;
            }

            var result = await _familyMembersService.AddFamilyMember(model);
            // Dropdown data is loaded again because the returned _FamilyMemberRow partial reads
            // it; if the service returns null, the worker passed is null and the partial gets a
            // null model.
            await GetFamilyMemberDropdownData(result?.AcWorker);

            return PartialView("_FamilyMemberRow", result);
        }

        [HttpPost]
        public async Task<JsonResult> SaveFamilyMemberData(List<EmployeeFamilyMember> model)
        {
            // Each distinct worker is checked once, so rows for workers A, A and B cause two
            // checks; one unauthorised worker rejects the whole batch, and an empty list passes.
            if (model.Select(m => m.AcWorker).Distinct().Any(worker => !_authInfo.CanUpdateFamilyMember(worker)))
            {
                return Json(new StatusResponse { Status = false, Message = "INVALID_PERMISSIONS" });
            }

            var result = await _familyMembersService.SaveFamilyMemberData(model);
            return Json(result);
        }

        [HttpDelete]
        public async Task<JsonResult> DeleteFamilyMember(string worker, int id)
        {
            if (!_authInfo.CanDeleteFamilyMember(worker))
            {
                // A refusal here answers with the same anonymous Success shape as a completed
                // delete, not with the StatusResponse used by the save action.
                return Json(new { Success = false });
            }

            var result = await _familyMembersService.DeleteFamilyMember(worker, id);
            return Json(new { Success = result.Status });
        }

        /// <summary>
        /// Metoda dohvaća mjesto prema unesenom poštanskom broju
        /// </summary>
        [HttpGet]
        public async Task<string> GetRegionByPostCode(string post)
        {
            return await _pantheonApiPostClient.GetRegionByPostCode(CurrentUser.PantheonWebApiToken, post);
        }
        
        /// <summary>
        /// Metoda dohvačamo državljanstvo po državli
        /// </summary>
        /// <param name="country">Država</param>
        [HttpGet]
        public async Task<string> GetCitizenshipByCountry(string country)
        {
            var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            // Takes the citizenship of the first matching country; an unknown country yields an
            // empty string rather than null.
            return countries.Where(x => x.Country == country).Select(x => x.Citizenship).FirstOrDefault() ?? string.Empty;
        }

        private async Task GetFamilyMemberDropdownData(string worker)
        {
            ViewBag.Countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.Municipalities = await _pantheonApiMunicipClient.GetAllAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.ZSVarPreItems = await _familyMembersService.GetZSVarPreDropdownValues(worker);
            // Relative types come from a local helper, not the API, and are reshaped into
            // Key/Value pairs for Select2.
            ViewBag.RelativeTypes = RelativeTypesHelper.GetRelativeTypes().Select(rt => new Select2Response() { Key = rt.Key, Value = rt.Value });
        }

        private ActionResult CheckFamilyMemberPermissions(string id)
        {
            // The second argument to both access checks is false when id is null or empty.
            return HandlePermissions(id,
                _authInfo.CanAccessFamilyMemberOwn(id, !string.IsNullOrEmpty(id)),
                _authInfo.CanAccessFamilyMemberOther(id, !string.IsNullOrEmpty(id)),
                new List<string> { "HRKEDELAVCISS", "HRKEDLVCPODATKIO", "HRKEDLVCPODATKIODC" },
                new List<string> { "HRKEDELAVCI", "HRKEDELAVCIPODATKIO", "HRKEDELAVCIPODATKIODC" },
                true);
        }
    }
}
