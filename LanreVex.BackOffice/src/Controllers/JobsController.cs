/*
 * Serves the back-office pages and AJAX endpoints for managing jobs: a grid list, create, edit,
 * delete and a superior-job dropdown, with all data work passed to the injected jobs service.
 * Every action that changes or lists data first checks a permission through the inherited auth
 * info. Only then does it call the service. Create also checks the name before saving, so a blank
 * or taken name brings the same form back with the error.
 */
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using static LanreVex.WebApi.Contracts.Enums.Permissions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1000001211", ExampleHelpId = "1000003489")]
    public class JobsController : SeltatixController
    {
        private readonly IJobsService _jobsService;

        public JobsController(IAuthInfo authInfo, IJobsService jobsService) : base(authInfo)
        {
            _jobsService = jobsService;
        }

        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public async Task<JsonResult> JobsList(JobsGridFilterModel filterModel)
        {
            if (!_authInfo.CanAccessSetJobs())
                return Json(new { permissionError = false, errorMessage = "NO_PERMISSIONS" });

            // The grid filter is mapped to a paged request, and then the filtering data from the
            // current HTTP request is added to it.
            var pagedRequest = Mapper.Map<PagedRequest>(filterModel).SetFilteringData(Request);
            var jobsResult = await _jobsService.GetAllJobs(pagedRequest);
            return Json(jobsResult.GenerateDataTablesResponse(filterModel), JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        [SiteHelp(HelpId = "1000001424")]
        public async Task<ActionResult> Create()
        {
            Job job = new Job();
            // New jobs start active, so the blank form shows that default.
            job.IsActive = true;
            return View(job);
        }

        [HttpPost]
        public async Task<ActionResult> Create(Job job)
        {
            if (!_authInfo.CanUpdateSetJobs())
            {
                // Shows which of the two write permissions the user lacks, joined with commas, on
                // the no-permissions page.
                ViewBag.Permissions = string.Join(", ", _authInfo.GetMissingPermissions(new List<string> { "HRSIF", "HRSIFDELMESTO" }, PermissionLevel.Write));
                return View("~/Views/Account/NoPermissions.cshtml");
            }
            // Validation runs first so its name errors join any binding errors, and either kind
            // sends the form back.
            bool isValid = await ValidateJobModel(job);
            if (!ModelState.IsValid || !isValid)
                return View("Create", job);

            var result = await _jobsService.CreateJob(job);
            // A missing result or name counts as failure and puts a general error on the Name
            // field.
            if (result == null || result.Name == null)
            {
                ModelState.AddModelError("Name", Localizer.Loc.Error);
                return View("Create", job);
            }
            return RedirectToAction(nameof(Index), new { Name = result.Name });
        }

        [HttpGet]
        [SiteHelp(ExampleHelpId = "1000003490", HelpId = "1000001424")]
        public async Task<ActionResult> Edit(string name)
        {
            Job job = await _jobsService.GetJobByName(name);
            // Editing reuses the Create view.
            return View("Create", job);
        }

        [HttpPost]
        public async Task<ActionResult> Edit(Job job)
        {
            if (!_authInfo.CanUpdateSetJobs())
            {
                ViewBag.Permissions = string.Join(", ", _authInfo.GetMissingPermissions(new List<string> { "HRSIF", "HRSIFDELMESTO" }, PermissionLevel.Write));
                return View("~/Views/Account/NoPermissions.cshtml");
            }
            Job responseModel = await _jobsService.UpdateJob(job);
            return RedirectToAction(nameof(Edit), new { Name = responseModel.Name });
        }

        [HttpPost]
        public async Task<bool> Delete(string name)
        {
            // Missing delete permission returns false, the same value a failed delete gives.
            if (!_authInfo.CanDeleteSetJobs())
                return false;
            return await _jobsService.DeleteJob(name);
        }
        /// <summary>
        /// The service lookup runs only when a name is present, so an empty name gets one
        /// "required" error and no duplicate check.
        /// </summary>
        private async Task<bool> ValidateJobModel(Job job)
        {
            var isValid = true;
            if (string.IsNullOrEmpty(job.Name))
            {
                ModelState.AddModelError("Name", Localizer.Loc.RequiredInput);
                isValid = false;
            }
            else if (await _jobsService.GetJobByName(job.Name) != null)
            {
                ModelState.AddModelError("Name", string.Format("{0} {1}", Localizer.Loc.Name, Localizer.Loc.AlreadyExists));
                isValid = false;
            }
            return isValid;
        }

        [HttpGet]
        public async Task<string> SuperiorJobDropdownValues(string searchTerm = "")
        {
            // The result is sent as a JSON string, and an empty search term is passed on
            // unchanged.
            return JsonConvert.SerializeObject(await _jobsService.SuperiorJobDropdownValues(searchTerm));
        }
    }
}
