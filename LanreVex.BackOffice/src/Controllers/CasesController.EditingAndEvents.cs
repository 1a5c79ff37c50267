/*
 * Serves the back-office screens for editing cases, browsing subcases and managing case events,
 * mostly by calling the case, event and employee services and the Pantheon API clients with the
 * current user's token. The search-driven dropdown actions return JSON strings that a client can
 * query as the user types. Editing is a GET/POST pair that reuses the "Create" view: the GET fills
 * the model and ViewBag lists, and the POST saves and then redirects. The event actions answer
 * with JSON so that a client script can show results without leaving the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    /// <inheritdoc />
    public partial class CasesController : SeltatixController
    {
        
        /// <summary>
        /// Generates dropdown values based on search term.
        /// </summary>
        /// <param name="searchTerm"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<string> CourtDropdownValues(string searchTerm = "")
        {
            // The list is serialized by hand, so the action returns a JSON string rather than a
            // JsonResult; unlike the two case dropdowns below, entries are not filtered.
            return JsonConvert.SerializeObject(await _casesService.CourtDropdownValues(searchTerm));
        }

        /// <summary>
        /// Generates dropdown values based on search term.
        /// </summary>
        /// <param name="searchTerm"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<string> ParentCaseDropdownValues(string searchTerm = "", string costDrv = "")
        {
            // Entries whose Value is null, empty or whitespace are dropped after the service
            // returns, so the dropdown never offers an item without a key.
            return JsonConvert.SerializeObject(
                (await _casesService.ParentCaseDropdownValues(searchTerm, costDrv))
                    .Where(x => !string.IsNullOrWhiteSpace(x.Value)));
        }

        /// <summary>
        /// Generates dropdown values based on search term.
        /// </summary>
        /// <param name="searchTerm"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<string> CaseDropdownValues(string searchTerm = "")
        {
            return JsonConvert.SerializeObject((await _casesService.CaseDropdownValues(searchTerm)).Where(x => !string.IsNullOrWhiteSpace(x.Value)));
        }

        /// <summary>
        /// Shows details of select case.
        /// </summary>
        /// <param name="costDrv">Case number.</param>
        /// <returns></returns>
        [HttpGet]
        public async Task<ActionResult> Edit(string costDrv, string parentCase = null)
        {
            // System parameters supply the captions for the three price fields on the form.
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            // The edit screen shares the create model and view; PaCostDrv carries the loaded case,
            // and the status list fills the filter part of the model.
            var createCaseModel = new CreateCaseModel
            {
                CaseFilters = new CasesGridFilterModel
                {
                    Statuses = await _casesService.GetCaseStatuses()
                },
                PaCostDrv = await _casesService.GetCaseAsync(costDrv),
                ParentCase = parentCase,
                Price1Text = sysParam.Price1,
                Price2Text = sysParam.Price2,
                Price3Text = sysParam.Price3,
            };
            // Countries are fetched once and mapped twice: into a select list ordered by Id for
            // prefixes, and into the country dropdown models.
            var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var courtDropdownModels = Mapper.Map<List<DropdownModel>>(countries);
            ViewBag.Prefixes = new SelectList(courtDropdownModels.OrderBy(x => x.Id), "Id", "Name");
            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(countries);
            ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();
            // Each currency becomes an option whose value is the code and whose text joins code
            // and name, for example "EUR - Euro".
            ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem
            {
                Value = s.Currency,
                Text = s.Currency + " - " + s.Name
            });
            ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken, null, false);
            var employees = await _employeesService.GetAllEmployees();
            ViewBag.Workers = Mapper.Map<List<DropdownModel>>(employees);
            var tPaUsers = await _pantheonApiUsersClient.GetTPaUsers(CurrentUser.PantheonWebApiToken);
            ViewBag.Users = Mapper.Map<List<DropdownModel>>(tPaUsers);
            ViewBag.DocumentTypes = await _pantheonApiDocumentTypeClient.GetPerformedTasksDocTypes(CurrentUser.PantheonWebApiToken);
            ViewBag.ServiceItems = await _performedTasksService.GetServiceItems();
            // Renders "Create" explicitly, because no view shares this action's name.
            return View("Create", createCaseModel);
        }

        /// <summary>
        /// Saves changes case.
        /// </summary>
        /// <param name="request">Create update case model.</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<ActionResult> Edit(CreateCaseModel request, bool redirectToCreate = false)
        {
            // Checks if new CostDrv already exists
            var tPaCostDrv = await _casesService.GetCaseByCaseNumberAsync(request.PaCostDrv.CostDrv);
            // A validation error is added only when the lookup finds a case and that case's
            // CostDrv differs from the submitted value.
            if (tPaCostDrv != null && tPaCostDrv.CostDrv != request.PaCostDrv.CostDrv)
            {
                ModelState.AddModelError(
                    "CostDrv", $"{ Localizer.Loc.CaseNumber} { Localizer.Loc.AlreadyExists}");
                // The posted model is redisplayed so the user sees the error next to the case
                // number field; nothing is saved on this path.
                return View("Create", request);
            }

            // The case is saved before any redirect, so every redirect below follows a completed
            // update.
            var updatedCase = await _casesService.UpdateCaseAsync(request.PaCostDrv);
            // When the caller asks for it, this branch runs before the parent check and starts a
            // new case straight away.
            if (redirectToCreate)
            {
                return RedirectToAction("Create");
            }

            // A case with a superior case number returns to that parent's subcase list; otherwise
            // the user goes back to the main case list.
            return !string.IsNullOrEmpty(updatedCase.SuprCostDrv)
                ? (ActionResult) RedirectToAction("Subcases", new { caseNumber = updatedCase.SuprCostDrv })
                : RedirectToAction("Index");
        }

        /// <summary>
        /// Deletes selected cases.
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> DeleteCases(string[] keys)
        {
            // Keys pass straight to the service, and its result is returned as JSON for the grid
            // to read.
            return Json(await _casesService.DeleteCasesAsync(keys));
        }

        /// <summary>
        /// Shows view with dependent cases.
        /// </summary>
        /// <param name="caseNumber"></param>
        /// <returns></returns>
        public async Task<ActionResult> Subcases(string caseNumber)
        {
            // The case may not be found; CaseNumberView is then null while CaseNumber still
            // filters the grid.
            var currentCase = await _casesService.GetCaseAsync(caseNumber);
            return View(new CasesGridFilterModel
            {
                Statuses = await _casesService.GetCaseStatuses(),
                CaseNumber = caseNumber,
                CaseNumberView = currentCase?.CostDrvView
            });
        }

        /// <summary>
        /// Returns list of dependent cases of select case.
        /// </summary>
        /// <param name="filterModel">Filtering model.</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> SubcasesList(CasesGridFilterModel filterModel)
        {
            // The grid filter is mapped to the API request, but the service also receives the raw
            // filter model alongside it.
            var model = Mapper.Map<CaseListRequest>(filterModel);
            var casesList = await _casesService.GetCasesAsync(model, filterModel);
            // AllowGet lets the JSON be returned even on a GET, though the action is marked for
            // POST.
            return Json(casesList, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Shows view for events.
        /// </summary>
        /// <param name="caseNumber"></param>
        /// <returns></returns>
        public async Task<ActionResult> Events(string caseNumber)
        {
            // A non-empty case number puts the view in per-case mode; without one, events are
            // shown for all cases.
            ViewBag.IsCaseEvent = !String.IsNullOrEmpty(caseNumber);
            var users = await _pantheonApiUsersClient.GetTPaUsers(CurrentUser.PantheonWebApiToken);
            ViewBag.Users = Mapper.Map<List<DropdownModel>>(users);
            // The case list for the event form's case picker is loaded no matter which mode is in
            // effect.
            ViewBag.Cases = Mapper.Map<List<PaCostDrv>>(await _pantheonApiCasesClient.GetCasesListAsync(CurrentUser.PantheonWebApiToken));
            // GetCaseAsync is called even when caseNumber is null or empty; the null-conditional
            // below keeps ParentCaseView null in that case.
            var paCostDrv = await _casesService.GetCaseAsync(caseNumber);
            var model = new EventsModel
            {
                ParentCase = caseNumber,
                ParentCaseView = paCostDrv?.CostDrvView,
                // Set default organizer.
                DefaultOrganizerId = CurrentUser.Id
            };
            return View(model);
        }

        /// <summary>
        /// Gets details of event.
        /// </summary>
        /// <param name="eventId">Event ID.</param>
        /// <returns></returns>
        public async Task<JsonResult> GetEventById(int eventId)
        {
            var eventItem = await _caseEventService.GetEventById(eventId);
            // With DenyGet, MVC refuses to write this JSON for a GET request, so callers must use
            // POST.
            return Json(eventItem, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Gets list of events.
        /// </summary>
        /// <param name="filterModel">Filter model of events.</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> EventsList(EventsGridFilterModel filterModel)
        {
            // The grid filter becomes the API request; only the mapped request reaches the
            // service.
            var model = Mapper.Map<EventListRequest>(filterModel);
            var eventsList = await _caseEventService.GetEventsAsync(model);
            return Json(eventsList, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Adds new event.
        /// </summary>
        /// <param name="item">Event details.</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> AddEvent(EventItem item)
        {
            var result = await _caseEventService.CreateEventAsync(item);
            // A null result and an event that was not saved both lead to the generic error below.
            if (result != null && result.IsEventCreated)
            {
                // A saved event whose email failed still reports success = false, with a message
                // and update = true so the client knows the data changed.
                return !result.IsEmailSent
                    ? Json(new { success = false, message = Localizer.Loc.EventCreatedEmailNotSent, update = true })
                    : Json(new { success = true });
            }
            // Covers a null service result as well as a failed save.
            return Json(new { success = false, message = Localizer.Loc.SomethingWentWrong });
        }

        /// <summary>
        /// Updates event.
        /// </summary>
        /// <param name="item">Event details.</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> UpdateEvent(EventItem item)
        {
            var result = await _caseEventService.UpdateEventAsync(item);
            // Updates report through the same IsEventCreated flag as creation, so a saved update
            // is checked here.
            if (result != null && result.IsEventCreated)
            {
                // As with adding, a saved update whose notification failed returns success = false
                // and update = true rather than a plain error.
                return !result.IsEmailSent
                    ? Json(new { success = false, message = Localizer.Loc.EventUpdatedEmailNotSent, update = true })
                    : Json(new { success = true });
            }
            // Reached when the service returns null or the update was not saved.
            return Json(new { success = false, message = Localizer.Loc.SomethingWentWrong });
        }
    }
}
