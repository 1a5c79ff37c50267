/*
 * Serves the back-office screens for the distance positions of a travel order, keyed by the
 * order's acKey string. The GET actions load positions through the distances service and fill view
 * models or ViewBag lookups. The POST actions create, edit or delete positions and answer with
 * JSON or a redirect. When the order's vehicle is reported as a company car, creating or editing a
 * position fetches a per-km price and stores Mileage as price times Km. Creating a position also
 * builds and saves a daily allowance from the stored distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using Cyrillic.Convert;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Every action needs an authenticated user, and the remote API clients are called with
    /// CurrentUser.PantheonWebApiToken.
    /// </summary>
    [Authorize]
    public class TravelOrdersDistancesController : Controller
    {
        private readonly ITravelOrdersDistancesService _travelOrderDistancesService;
        private readonly ISubjectsService _subjectsService;
        private readonly IPantheonApiVehiclesClient _vehicleClient;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiPaymentMethodClient _pantheonApiPaymentMethodClient;
        private readonly ITravelOrdersDailyAllowsService _travelOrdersDailyAllowsService;


        public TravelOrdersDistancesController(ITravelOrdersDistancesService travelOrdersDistancesService, ISubjectsService subjectsService,
                                               ITravelOrdersDailyAllowsService travelOrdersDailyAllowsService, IPantheonApiVehiclesClient vehicleClient,
                                               IPantheonApiCountryClient pantheonApiCountryClient, IPantheonApiSubjectClient pantheonApiSubjectClient,
                                               IPantheonApiPaymentMethodClient pantheonApiPaymentMethodClient)
        {
            _travelOrderDistancesService = travelOrdersDistancesService;
            _subjectsService = subjectsService;
            _travelOrdersDailyAllowsService = travelOrdersDailyAllowsService;
            _vehicleClient = vehicleClient;
            _pantheonApiCountryClient = pantheonApiCountryClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiPaymentMethodClient = pantheonApiPaymentMethodClient;
        }

        // GET
        public async Task<ActionResult> Create(string acKey, string message)
        {
            var paCountriesList = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);

            // Picks the first country whose ISOCode starts with the user's database localization
            // code, in either its Latin form or its Serbian Cyrillic conversion; null when none
            // match, so the prefix list then has no preselection.
            var defaultCountry = paCountriesList.FirstOrDefault(c => c.ISOCode != null && (c.ISOCode.StartsWith(SELTATIX.Contracts.Enums.Localization.CodeToString(CurrentUser.DatabaseLocalization)) ||
                                                                                            c.ISOCode.StartsWith(SELTATIX.Contracts.Enums.Localization.CodeToString(CurrentUser.DatabaseLocalization).ToSerbianCyrilic())));
            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(paCountriesList);
            ViewBag.Prefixes = new SelectList(paCountriesList, "ISOCode", "ISOCode", defaultCountry?.ISOCode);
            ViewBag.PaymentTypes =  await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken);
            var model = new TravelOrdersDistancesViewModel(acKey);
            model.Message = message;

            // A blank acKey skips loading, so the partial renders an empty form for a new order.
            if (!string.IsNullOrWhiteSpace(model.acKey))
            {
                var travelOrderDistanceList = await _travelOrderDistancesService.GetDistances(acKey);

                foreach (var position in travelOrderDistanceList)
                {
                    // Only the first matching subject is used; with a match Node becomes "Id, Zip
                    // Town, Country", e.g. "S1, 11000 Town, RS", and otherwise the stored Node
                    // text is kept.
                    var subject = (await _subjectsService.SearchDistanceSubjects(position.Node)).FirstOrDefault();
                    if (subject != null)
                        position.Node = subject.Id+", "+ subject.ZipCode + " " + subject.Town + ", " + subject.Country;
                }
                var travelOrder = await _travelOrderDistancesService.GetTravelOrderAsync(acKey);
                var kmCounterAfter = 0;
                // With no registration number the vehicle counter stays 0 and becomes the default
                // starting reading.
                if (!string.IsNullOrEmpty(travelOrder.CarRegNo))
                {
                    kmCounterAfter = await _travelOrderDistancesService.GetKmCounterAfter(travelOrder.CarRegNo);
                }
                var travelOrderDistance = new TravelOrderDistance();
                // With zero or one position the new empty TravelOrderDistance is used, so the next
                // form's defaults come from the vehicle counter whenever its KMCounterAfter is
                // null.
                if (travelOrderDistanceList.Count() > 1)
                {
                    // Takes the highest nonzero ordinal, e.g. ordinals 0, 1, 3 give position 3, so
                    // the next position starts at its end counter and end time.
                    travelOrderDistance = travelOrderDistanceList.Where(s => s.OrdinalNumber != 0).OrderBy(s => s.OrdinalNumber).Last();
                }
                model.travelOrderDistanceSingle = new TravelOrderDistance()
                {
                    KMCounterBefore = travelOrderDistance?.KMCounterAfter ?? kmCounterAfter,
                    DateHourFrom = travelOrderDistance?.DateHourTo
                };
                model.travelOrderDistanceList = travelOrderDistanceList;
            }

            return PartialView(model);
        }

        [HttpPost]
        public async Task<JsonResult> CreateDistance(TravelOrderDistance travelOrderDistance)
        {
            // A missing Km is stored as 0, so the Mileage product below has a value.
            if (travelOrderDistance.Km == null)
            {
                travelOrderDistance.Km = 0;
            }

            // Both ends of the new position are set to today at 08:00 server time, whatever dates
            // were posted.
            travelOrderDistance.DateHourFrom = DateTime.Today.AddHours(8);
            travelOrderDistance.DateHourTo = DateTime.Today.AddHours(8);            
            // The created distance returned by the service, not the posted object, is used from
            // here on because its OrdinalNumber is needed for the price lookup.
            var model = await _travelOrderDistancesService.CreateNewDistance(travelOrderDistance);
            var vehicle = (await _travelOrderDistancesService.GetTravelOrderAsync(travelOrderDistance.AcKey)).Vehicle;
            var companyVehicle = await _vehicleClient.GetVehicleByCarRegAsync(CurrentUser.PantheonWebApiToken, vehicle);
            // The price applies only when the vehicle is found and flagged as a company car; other
            // positions are saved without PriceKm or Mileage.
            if (companyVehicle != null && companyVehicle.IsCompanyCar)
            {
                model.PriceKm = (await _travelOrderDistancesService.GetDistancePriceKm(model.AcKey, model.OrdinalNumber.Value)).anPriceKM;
                // E.g. PriceKm 0.5 and Km 120 give Mileage 60; the change is written back before
                // the allowance is built from the model.
                model.Mileage = model.PriceKm * model.Km;
                await _travelOrderDistancesService.UpdateDistance(model);
            }

            // The daily allowance is derived from the stored distance and then saved as a separate
            // record, so it reflects the updated price and mileage.
            var newDailyAllow = await _travelOrdersDailyAllowsService.CreateWithDistance(model, null);
            
            await _travelOrdersDailyAllowsService.CreateNewDailyAllow(newDailyAllow);

            return Json("Success", JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> EditDynamicallyDistance(string acKey, int ordinalNumber, string km, string counterBefore, string counterAfter,
                                                       string dateFrom, string dateTo, string purpose, string node)
        {
            // Every editable field arrives as a string from the page and overwrites the loaded
            // position.
            var distance = await _travelOrderDistancesService.GetDistance(acKey, ordinalNumber);
            // int.Parse throws a FormatException on empty or non-numeric input, so all three
            // counter fields must hold integers.
            distance.Km = int.Parse(km);
            distance.KMCounterBefore = int.Parse(counterBefore);
            distance.KMCounterAfter = int.Parse(counterAfter);
            // Convert.ToDateTime parses with the server's current culture.
            distance.DateHourFrom = Convert.ToDateTime(dateFrom);
            distance.DateHourTo = Convert.ToDateTime(dateTo);
            distance.Purpose = purpose;
            distance.Node = node;
            var vehicle = (await _travelOrderDistancesService.GetTravelOrderAsync(distance.AcKey)).Vehicle;
            var companyVehicle = await _vehicleClient.GetVehicleByCarRegAsync(CurrentUser.PantheonWebApiToken, vehicle);
            // Same company-car pricing as in CreateDistance, but here one UpdateDistance call
            // saves both the field edits and the price.
            if (companyVehicle != null && companyVehicle.IsCompanyCar)
            {
                distance.PriceKm = (await _travelOrderDistancesService.GetDistancePriceKm(distance.AcKey,distance.OrdinalNumber.Value)).anPriceKM;
                distance.Mileage = distance.PriceKm * distance.Km;
            }

            await _travelOrderDistancesService.UpdateDistance(distance);

            return Json("Success", JsonRequestBehavior.AllowGet);
        }

        public async Task<ActionResult> TravelReturnNotes(string acKey = "")
        {
            // The default empty acKey yields a model without a position list.
            var travelOrdersNotesViewModel = new TravelOrdersDistancesViewModel(acKey);

            if (!string.IsNullOrWhiteSpace(travelOrdersNotesViewModel.acKey))
            {
                var travelOrderDistanceList = await _travelOrderDistancesService.GetDistances(acKey);
                travelOrdersNotesViewModel.travelOrderDistanceList = travelOrderDistanceList.ToList();
            }

            return PartialView(travelOrdersNotesViewModel);
        }

        /// <summary>
        /// Loads the position and changes only ReturnNote, so the other stored fields are saved
        /// back unchanged.
        /// </summary>
        public async Task<JsonResult> EditReturnNote(string acKey, int ordinalNumber, string returnNote)
        {
            var distance = await _travelOrderDistancesService.GetDistance(acKey, ordinalNumber);
            distance.ReturnNote = returnNote;
            await _travelOrderDistancesService.UpdateDistance(distance);
            return Json("Success", JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> UpdateDistance(TravelOrderDistance distance)
        {
            // Returns whatever the service reports for the update, serialized as JSON.
            var model = await _travelOrderDistancesService.UpdateDistance(distance);
            return Json(model, JsonRequestBehavior.AllowGet);
        }
        

        /// <summary>
        /// Without a term the lookup searches for "a"; each result is an Id/Text pair that both
        /// carry the country name.
        /// </summary>
        public async Task<JsonResult> GetCountries(string searchTerm = "a")
        {
            var paCountryList = await _travelOrderDistancesService.GetCountries(searchTerm);
            var countryList = paCountryList.Select(x => new { Id = x.Country, Text = x.Country });

            return Json(countryList, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> SearchSubjects(string searchTerm = null)
        {
            var paSubjectList = await _subjectsService.SearchDistanceSubjects(searchTerm);
            
            // Each result has the subject Id as value and "Id | Name | Address | ZipCode" as
            // display text.
            var subjectList = paSubjectList.Select(x => new { Id = x.Id, Text = x.Id + " | " + x.Name + " | " + x.Address + " | " + x.ZipCode });

            return Json(subjectList, JsonRequestBehavior.AllowGet);
        }

        public async Task<ActionResult> GoogleMap(string acKey)
        {
            var positions = await _travelOrderDistancesService.GetDistances(acKey);

            foreach (var position in positions)
            {
                // Builds one address line per position, "Node, Post City, Country", which the map
                // view receives as the full list.
                position.Node = position.Node + ", " + position.Post + " " + position.City + ", " + position.Country;
            }

            return View(positions);
        }

        /// <summary>
        /// Redirects to Create so the refreshed list shows the service's deletion message.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> Delete(string acKey, int distanceId)
        {
            var message = await _travelOrderDistancesService.DeleteDistance(acKey, distanceId);
            return RedirectToAction("Create", new { acKey = acKey, message = message });
        }

        [HttpGet]
        public async Task<JsonResult> GetSubjectById(string subjectId)
        {
            // Unlike Create, the display text here is "Id, ZipCode, Country" without the town.
            var paSubject = await _pantheonApiSubjectClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, new GetByIdRequest {Id = subjectId});
            var subjectViewModel = new {Id=paSubject.Id, Text = paSubject.Id + ", " + paSubject.ZipCode + ", " + paSubject.Country};
            return Json(subjectViewModel, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same deletion as Delete, but the message is returned as JSON for script callers instead
        /// of a redirect.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> DeleteDistance(string acKey, int distanceId)
        {
            var message = await _travelOrderDistancesService.DeleteDistance(acKey, distanceId);
            return Json(message, JsonRequestBehavior.AllowGet);
        }

        public async Task<ActionResult> GetDistancesForRenumbering(string acKey)
        {
            var travelOrderDistances = await _travelOrderDistancesService.GetDistances(acKey);
            // Renders the renumbering table partial from the TravelOrderAllData views folder with
            // the order's positions as its model.
            return PartialView("~/Views/TravelOrderAllData/_RenumberPositionsTable.cshtml", travelOrderDistances);
        }
    }
}
