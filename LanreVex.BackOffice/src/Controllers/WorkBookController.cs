/*
 * Handles an employee's workbook of work experience. The index redirects to a separate UI. Single
 * entries are created behind a permission check and rendered as a table row, after ViewBag
 * dropdown lists are filled. Batches are saved, or entries deleted, only after per-worker
 * permission checks. A length-of-service chart is recalculated from posted data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Controllers
{
    public class WorkBookController : BaseEmlpoyeesController
    {
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        /// <summary>
        /// The same service is also handed to the base constructor.
        /// </summary>
        private readonly IEmployeesService _employeesService;
        private readonly IWorkBookService _workBookService;

        public WorkBookController(IAuthInfo authInfo,
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IEmployeesService employeesService,
            IWorkBookService workBookService)
            : base(authInfo, employeesService)
        {
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _employeesService = employeesService;
            _workBookService = workBookService;
        }

        // GET: WorkBook
        [HttpGet]
        [RedirectPersonalMap]
        [SiteHelp(HelpId = "1000000813", ExampleHelpId = "1000003067")]
        public async Task<ActionResult> Index(string id)
        {
            // Returns a 301 to the workbook page for the given id.
            return RedirectPermanent(SeltatixUiRedirectHelper.EmployeeWorkbook(id));
        }

        [HttpPost]
        public async Task<ActionResult> CreateWorkExperience(EmployeeWorkExperience model)
        {
            // A non-null return is the result to show instead of saving; the first list
            // holds the permissions for the user's own workbook and the second those for other
            // workers.
            var permissionViewName = HandlePermissions(model.Worker,
                _authInfo.CanUpdateWorkbookOwn(model.Worker),
                _authInfo.CanUpdateWorkbookOther(model.Worker),
                new List<string> { "HRKEDLVCPODATKIOOSNOVNI", "HRKEDLVCPODATKIODELKNJ" },
                new List<string> { "HRKEDELAVCIPODATKIOOSNOVNI", "HRKEDELAVCIPODATKIODELKNJ" },
                true);
            
            // Returning here means nothing is saved when the user lacks the rights.
            if (permissionViewName != null)
            {
                return permissionViewName;
            }
            
            var result = await _workBookService.CreateWorkExperience(model);
            // Runs after the save so the ViewBag lists are set when the _WorkBookRow partial
            // renders.
            await GetWorkBookDropdownsData();

            return PartialView("_WorkBookRow", result);
        }

        [HttpPost]
        public async Task<JsonResult> SaveWorkBookData(List<EmployeeWorkExperience> model)
        {
            // Each distinct worker is checked once, and if any fails, none of the batch is saved.
            // Rows for workers A, A and B check A and B only. An empty list has nothing to fail
            // and goes on to the service.
            if (model.Select(x => x.Worker).Distinct().Any(worker => !_authInfo.CanUpdateWorkbook(worker)))
            {
                // A normal JSON result with Status false and a fixed message code the client can
                // test.
                return Json(new StatusResponse(){
                    Status = false,
                    Message = "INVALID_PERMISSIONS"
                });
            }

            var result = await _workBookService.SaveWorkBookData(model);
            return Json(result);
        }

        [HttpDelete]
        public async Task<JsonResult> DeleteWorkExperience(string worker, int id)
        {
            if (!_authInfo.CanDeleteWorkbook(worker))
            {
                // A refused delete returns the same success=false shape as a failed one.
                return Json(new { success = false });
            }
            
            var response = await _workBookService.DeleteWorkExperience(worker, id);
            // Only the status flag of the service's response reaches the client.
            return Json(new { success = response.Status });
        }

        [HttpGet]
        public async Task<JsonResult> RecalculateWorkBookChart(LOSChartCalculation data)
        {
            // Bound from the query string, since the action is GET.
            var result = await _workBookService.RecalculateWorkBookChart(data);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        private async Task GetWorkBookDropdownsData()
        {
            // Kept in a local because it feeds two ViewBag entries.
            var benefitedExperiences = await _workBookService.GetBenefitedExperiences();

            ViewBag.EntranceCauses = await _workBookService.GetEntranceCauses();
            ViewBag.CeaseCauses = await _workBookService.GetCeaseCauses();
            ViewBag.BenefitedExperiences = benefitedExperiences;
            // Increase values are sorted and de-duplicated before lookup, so 10, 5, 10 becomes 5,
            // 10. A null experience list passes null to the helper.
            ViewBag.BenefitedExperiencesInc = BenefitedExperienceHelper.GetBenefitedExperienceIncreasesFromLocalization(
                benefitedExperiences?.Select(x => x.Increase).OrderBy(x => x).Distinct().ToList()
                );
        }

        /// <summary>
        /// Returns the no-permissions view path, with the missing codes comma-joined in
        /// ViewBag.Permissions. Returns null when the user may update this worker's workbook.
        /// </summary>
        private string ValidateWorkbookUpdatePermissions(string workerCode)
        {
            if (!_authInfo.CanUpdateWorkbook(workerCode))
            {
                var permissions = new List<string>();
                
                // The user's own workbook and another worker's are checked against different pairs
                // of codes.
                if (workerCode == _authInfo.WorkerCode())
                {
                    // Only codes the user lacks are listed. If both are held, the list stays
                    // empty, yet the view path is still returned.
                    if (!_authInfo.CanUpdate("HRKEDLVCPODATKIOOSNOVNI"))
                    {
                        permissions.Add("HRKEDLVCPODATKIOOSNOVNI");
                    }
                    if (!_authInfo.CanUpdate("HRKEDLVCPODATKIODELKNJ"))
                    {
                        permissions.Add("HRKEDLVCPODATKIODELKNJ");
                    }
                }
                else
                {
                    if (!_authInfo.CanUpdate("HRKEDELAVCIPODATKIOOSNOVNI"))
                    {
                        permissions.Add("HRKEDELAVCIPODATKIOOSNOVNI");
                    }
                    if (!_authInfo.CanUpdate("HRKEDELAVCIPODATKIODELKNJ"))
                    {
                        permissions.Add("HRKEDELAVCIPODATKIODELKNJ");
                    }
                }
                // Lacking both own codes gives "HRKEDLVCPODATKIOOSNOVNI,HRKEDLVCPODATKIODELKNJ".
                ViewBag.Permissions = string.Join(",", permissions);
                return "~/Views/Account/NoPermissions.cshtml";
            }
            return null;
        }
        
        /// <summary>
        /// Access check for viewing a workbook. Both own and other checks receive whether an id was
        /// given, and each side lists three codes; the result is whatever HandlePermissions
        /// returns.
        /// </summary>
        private ActionResult CheckWorkBookPermissions(string id)
        {
            return HandlePermissions(id,
                _authInfo.CanAccessWorkbookOwn(id, !string.IsNullOrEmpty(id)),
                _authInfo.CanAccessWorkbookOther(id, !string.IsNullOrEmpty(id)),
                new List<string> { "HRKEDELAVCISS", "HRKEDLVCPODATKIO", "HRKEDLVCPODATKIODELKNJ" },
                new List<string> { "HRKEDELAVCI", "HRKEDELAVCIPODATKIO", "HRKEDELAVCIPODATKIODELKNJ" },
                true);
        }
    }
}
