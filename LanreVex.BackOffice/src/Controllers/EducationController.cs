/*
 * Runs the education records screens: listing, creating, editing, copying and deleting educations
 * and their registered workers. Data work goes to IEducationService and ownership decisions go to
 * IAuthInfo. Create and Edit posts answer either with the _EducationInfo partial (on validation
 * failure or a plain update) or with JSON carrying a redirectUrl to the Edit page, so the posting
 * script must handle both shapes. The delete and copy status endpoints let the client ask first
 * which selected records the user may touch; each answer holds qId, disableAction, showMsg and,
 * when refused, a localized msg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    [RedirectAuthorize(Roles = "HRKEDLVCIZOBRAZBA,HRKEDELAVCIIZOBRAZBA", Granules = "GR_WR")]
    public class EducationController : SeltatixController
    {
        private readonly IEducationService _educationService;

        public EducationController(IAuthInfo authInfo, IEducationService educationService) : base(authInfo)
        {
            _educationService = educationService;
        }

        public async Task<ActionResult> Index()
        {
            EducationViewModel result = await _educationService.GetFilterDropdownDataAsync();
            return View(result);
        }

        [HttpPost]
        public async Task<JsonResult> EducationsList(EducationGridFilterModel filterModel)
        {
            // The filter is mapped to EducationPagedRequest and enriched from the HTTP request,
            // and the service then returns a ready DataTablesResponse.
            EducationPagedRequest request = DataTablesHelper.SetFilteringData(Mapper.Map<EducationPagedRequest>(filterModel), Request);
            DataTablesResponse<Education> educations = await _educationService.GetEducationsAsync(request, filterModel);
            return Json(educations, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> RegisteredWorkersList(int educationId)
        {
            DataTablesResponse<EducationWorker> workers = await _educationService.GetRegisteredWorkersListAsync(educationId);
            return Json(workers, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<ActionResult> Create()
        {
            EducationData data = await _educationService.GetEducationDefaults();
            // A user who may update only their own education data gets the worker field prefilled
            // with their own worker code and display name.
            if (_authInfo.EducationUpdateOwnData() && !_authInfo.EducationUpdateOtherData())
            {
                data.Education.Worker = _authInfo.WorkerCode();
                data.Education.WorkerFullName = _authInfo.DisplayName();
            }
            // Create has no view of its own; the Edit view renders the defaults.
            return View("Edit", data);
        }

        [HttpPost]
        public async Task<ActionResult> Create(Education education)
        {
            this.ValidateEducationCreateInstance(education);
            if (!ModelState.IsValid)
            {
                // Defaults are reloaded for the partial, and the posted education is put back so
                // the user's input is kept.
                EducationData data = await _educationService.GetEducationDefaults();
                data.Education = education;
                return PartialView("_EducationInfo", data);
            }
            Education result = await _educationService.CreateEducationAsync(education);
            // On success the client is told to open the Edit page of the new record by its QId.
            return Json(new { redirectUrl = Url.Action("Edit", "Education", new { qId = result.QId }) });
        }

        [HttpGet]
        public async Task<ActionResult> Edit(int qId)
        {
            EducationData result = await _educationService.GetEducationAsync(qId);
            return View(result);
        }

        [HttpPost]
        public async Task<ActionResult> Edit(Education education)
        {
            // The stored record is loaded first so its Worker and FuncKnow can be compared with
            // the posted values below.
            EducationData data = await _educationService.GetEducationAsync(education.QId);
            this.ValidateEducationCreateInstance(education);
            if (!ModelState.IsValid)
            {
                data.Education = education;
                return PartialView("_EducationInfo", data);
            }
            // Changing the worker is done as delete plus create, which gives a new QId that the
            // client is redirected to; if the delete fails, control falls through to a normal
            // update.
            if (!data.Education.Worker.Equals(education.Worker))
            {
                bool deleteResult = await _educationService.DeleteEducationAsync(education.QId);
                if (deleteResult)
                {
                    Education result = await _educationService.CreateEducationAsync(education);
                    return Json(new { redirectUrl = Url.Action("Edit", "Education", new { qId = result.QId }) });

                }
            }
            Education updateResult = await _educationService.UpdateEducationAsync(education);
            // A changed FuncKnow also forces a full reload of the Edit page instead of a partial
            // refresh.
            if (!data.Education.FuncKnow.Equals(updateResult.FuncKnow))
            {
                return Json(new { redirectUrl = Url.Action("Edit", "Education", new { qId = updateResult.QId }) });
            }
            // ModelState is cleared because MVC HTML helpers prefer posted ModelState values over
            // the model, which would hide the updated values returned by the service.
            ModelState.Clear();
            data.Education = updateResult;
            return PartialView("_EducationInfo", data);
        }

        [HttpPost]
        public async Task<ActionResult> AddEducation(Education education)
        {
            var educations = await _educationService.AddEducationAsync(education);
            return PartialView("_Educations", educations);
        }

        [HttpGet]
        public async Task<ActionResult> DeleteEducation(int qId)
        {
            bool result = await _educationService.DeleteEducationAsync(qId);
            // After a successful delete the user lands on an empty create form; on failure they
            // stay on the record's Edit page.
            if (result)
            {
                return RedirectToAction("Create", "Education");
            }
            return RedirectToAction("Edit", "Education", new { qId = qId });
        }

        [HttpDelete]
        public async Task<ActionResult> DeleteRegisteredEducation(int qId)
        {
            var educations = await _educationService.DeleteRegisteredEducationAsync(qId);
            return PartialView("_Educations", educations);
        }

        [HttpDelete]
        public async Task<ActionResult> DeleteWorkerFromEducation(int qId, string worker)
        {
            var educations = await _educationService.DeleteWorkerFromEducationAsync(qId, worker);
            // A null result from the service sends the user back to the list instead of rendering
            // the partial.
            if (educations == null)
            {
                return RedirectToAction("Index", "Education");
            }
            return PartialView("_Educations", educations);
        }

        [HttpPost]
        public async Task DeleteEducations(List<int> qIds)
        {
            List<string> notDeletedList = new List<string>();
            // Deletes run one after another and the ids that fail are collected; e.g. qIds 4, 7
            // and 9 with 7 failing store "7" in TempData for the next request, and the action
            // itself returns no content.
            foreach (var qId in qIds)
            {
                bool result = await _educationService.DeleteEducationAsync(qId);
                if (!result)
                {
                    notDeletedList.Add(qId.ToString());
                }
            }

            if (notDeletedList?.Count > 0)
            {
                TempData["NotDeletedEducation"] = string.Join(",", notDeletedList);
            }
        }

        [HttpGet]
        public async Task<ActionResult> CopyEducation(int qId)
        {
            // The service returns the QId of the copy, and the user is taken to its Edit page.
            int result = await _educationService.CopyEducationAsync(qId);
            return RedirectToAction("Edit", "Education", new { qId = result });
        }

        [HttpGet]
        public async Task<ActionResult> CopyRegisteredEducation(int qId)
        {
            var educations = await _educationService.CopyRegisteredEducationAsync(qId);
            return PartialView("_Educations", educations);
        }

        [HttpPost]
        public async Task<JsonResult> CopyEducations(List<int> qIds)
        {
            await _educationService.CopyEducationsAsync(qIds);
            // The response is always an empty list; the copies are not reported back.
            return Json(new List<int>(), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// With no verb attribute this action accepts any method; AllowGet lets GET requests
        /// receive the JSON.
        /// </summary>
        public async Task<JsonResult> GetSubjEducation(int id)
        {
            Education education = await _educationService.GetSubjEducationAsync(id);
            return Json(education, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetEducationWorker(string worker)
        {
            EducationWorker education = await _educationService.GetEducationWorker(worker);
            return Json(education, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<string> EmployeeDropDownValues(string searchTerm = "")
        {
            // These dropdown endpoints return a string serialized with Json.NET instead of a
            // JsonResult.
            return JsonConvert.SerializeObject(await _educationService.EmployeeDropDownValues(searchTerm));
        }

        [HttpGet]
        public async Task<string> EducationDropdownValues(string searchTerm = "")
        {
            return JsonConvert.SerializeObject(await _educationService.EducationDropdownValues(searchTerm));
        }

        [HttpGet]
        public async Task<JsonResult> GetDeleteStatuses(string qIds)
        {
            // qIds arrives as a JSON array in the query string, e.g. "[3,5]", and is parsed with
            // JavaScriptSerializer; statuses are gathered one at a time and keep the input order.
            System.Web.Script.Serialization.JavaScriptSerializer ser = new System.Web.Script.Serialization.JavaScriptSerializer();
            List<int> list = ser.Deserialize<List<int>>(qIds);
            List<object> statuses = new List<object>();
            foreach (var qId in list)
            {
                var result = await GetDeleteStatusMessages(qId);
                statuses.Add(result);
            }
            return Json(statuses, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetDeleteStatus(int qId)
        {
            var result = await GetDeleteStatusMessages(qId);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetCopyStatuses(string qIds)
        {
            // Same as GetDeleteStatuses, but each status comes from the copy check.
            System.Web.Script.Serialization.JavaScriptSerializer ser = new System.Web.Script.Serialization.JavaScriptSerializer();
            List<int> list = ser.Deserialize<List<int>>(qIds);
            List<object> statuses = new List<object>();
            foreach (var qId in list)
            {
                var result = await GetCopyStatusMessages(qId);
                statuses.Add(result);
            }
            return Json(statuses, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetCopyStatus(int qId)
        {
            var result = await GetCopyStatusMessages(qId);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public JsonResult CheckIfWorkerCanDeleteEducation(string worker)
        {
            // Allowed when either the own-data or the other-data delete rule passes for that
            // worker.
            if (_authInfo.EducationDeleteOwnData(worker) || _authInfo.EducationDeleteOtherData(worker))
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }
            return Json(false, JsonRequestBehavior.AllowGet);
        }

        private async Task<object> GetDeleteStatusMessages(int qId)
        {
            EducationData result = await _educationService.GetEducationAsync(qId);
            // Each status loads the full record to learn its worker before testing the delete
            // rules.
            if (_authInfo.EducationDeleteOwnData(result.Education.Worker) || _authInfo.EducationDeleteOtherData(result.Education.Worker))
            {
                return new { qId = qId, disableAction = false, showMsg = false };
            }
            // A refusal sets disableAction and carries a localized message formatted with the
            // education's Type and FuncKnow.
            return new { qId = qId, msg = string.Format(Localizer.Loc.YouAreNotAllowedToDeleteEducation, result.Education.Type, result.Education.FuncKnow), showMsg = true, disableAction = true };
        }

        private async Task<object> GetCopyStatusMessages(int qId)
        {
            EducationData result = await _educationService.GetEducationAsync(qId);
            // Copy permission is decided by the update rules, not the delete rules.
            if (_authInfo.EducationUpdateOwnData(result.Education.Worker) || _authInfo.EducationUpdateOtherData(result.Education.Worker))
            {
                return new { qId = qId, disableAction = false, showMsg = false };
            }
            return new { qId = qId, msg = string.Format(Localizer.Loc.YouAreNotAllowedToCopyEducation, result.Education.Type, result.Education.FuncKnow), showMsg = true, disableAction = true };
        }
    }
}
