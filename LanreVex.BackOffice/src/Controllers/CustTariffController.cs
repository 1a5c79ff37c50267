/*
 * Serves the back-office screens for customer tariffs: an index page whose grid loads rows by
 * posting a filter model to the list action, create and edit forms prefilled with dropdown lists
 * and decimal-place defaults, and a typeahead search. Each call to the tariff, measurement unit,
 * currency and system parameter clients passes the current user's web API token. The create and
 * edit posts validate into ModelState and answer with JSON, carrying either the saved model or a
 * list of field errors.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    [RedirectAuthorize(Roles = "PANTHEON")]
    public class CustTariffController : Controller
    {
        private readonly IPantheonApiCustTariffClient _pantheonApiCustTariffClient;
        private readonly IPantheonApiMeasurementUnitClient _pantheonApiMeasurementUnitClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiCurrencyClient _pantheonApiCurrencyClient;

        public CustTariffController(
            IPantheonApiCustTariffClient pantheonApiCustTariffClient,
            IPantheonApiMeasurementUnitClient pantheonApiMeasurementUnitClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient,
            IPantheonApiCurrencyClient pantheonApiCurrencyClient)
        {
            _pantheonApiCustTariffClient = pantheonApiCustTariffClient;
            _pantheonApiMeasurementUnitClient = pantheonApiMeasurementUnitClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiCurrencyClient = pantheonApiCurrencyClient;
        }

        public ActionResult Index(string search)
        {
            // A null or empty search becomes an empty string, so the view always gets a non-null
            // Keywords value to seed the grid filter.
            return View(new GridColumnFilterModel { Keywords = !string.IsNullOrEmpty(search) ? search : string.Empty });
        }
        [HttpPost]
        public async Task<JsonResult> CustTariffList(GridColumnFilterModel filterModel)
        {
            // The filter model is mapped to a paged request, which DataTablesHelper then completes
            // from the current Request before it goes to the API.
            var pagedRequest = DataTablesHelper.SetFilteringData(Mapper.Map<PagedRequest>(filterModel), Request);
            var result = await _pantheonApiCustTariffClient.GetAsync(CurrentUser.PantheonWebApiToken, pagedRequest);
            return Json(DataTablesHelper.GenerateDataTablesResponse<PaCustTariff, CustTariffViewModel>(result, filterModel), JsonRequestBehavior.AllowGet);
        }
        [HttpGet]
        public async Task<ActionResult> Create()
        {
            // Dropdown data reaches the view through ViewBag under these names; GET Edit fills the
            // same keys because it renders this same Create view.
            ViewBag.MeasurementUnits = Mapper.Map<List<DropdownModel>>(await this._pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken));
            ViewBag.Currencies = Mapper.Map<List<DropdownModel>>(await this._pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken));
            var parameters = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            return View(new CustTariffViewModel
            {
                DefaultDecimalPlacesPrice = parameters.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = parameters.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = parameters.DefaultDecimalPlacesQuantity,
                Currency = parameters.Currency
            });
        }
        [HttpPost]
        public async Task<ActionResult> Create(CustTariffViewModel data)
        {
            CustTariffCreateViewModelValidatorExtension.ValidateCustTariffCreateInstance( this, data );

            var errors = new List<KeyValuePair<string, string>>();

            // An existing tariff with the same code is a duplicate: the AlreadyExists error under
            // the CustTariff key makes ModelState invalid and sends the request down the error
            // path.
            if (await this._pantheonApiCustTariffClient.GetByIdAsync( CurrentUser.PantheonWebApiToken, data.CustTariff ) != null)
            {
                this.ModelState.AddModelError( "CustTariff", Localizer.Loc.AlreadyExists );
            }

            if (this.ModelState.IsValid)
            {
                var result = await _pantheonApiCustTariffClient.CreateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaCustTariff>(data));
                // A save counts as successful only when the API returns a record with a non-empty
                // Accusttariff; otherwise the posted data comes back with the generic error text
                // so the form can be refilled.
                if (result != null && !string.IsNullOrEmpty(result.Accusttariff))
                {
                    return Json(new { success = true, model = Mapper.Map<CustTariffViewModel>(result) });
                }
                data.Error = Localizer.Loc.Error;
                return Json(new { success = false, model = data });
            }

            // Only the first message per ModelState key is kept, giving a flat key/message list;
            // e.g. if the validator and then the duplicate check both flag CustTariff, only the
            // validator's message, added first, is sent.
            foreach (var item in ViewData.ModelState)
            {
                if (item.Value.Errors.Any())
                {
                    errors.Add(new KeyValuePair<string, string>(item.Key, item.Value.Errors.First().ErrorMessage));
                }
            }

            return Json(new { success = false, errors });
        }
        [HttpGet]
        public async Task<ActionResult> Edit(string id)
        {
            ViewBag.MeasurementUnits = Mapper.Map<List<DropdownModel>>(await this._pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken));
            ViewBag.Currencies = Mapper.Map<List<DropdownModel>>(await this._pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken));
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            // When no tariff matches the id, the mapped result is null and the user is sent back
            // to the index with the id as a route value.
            var result = Mapper.Map<CustTariffViewModel>(await _pantheonApiCustTariffClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id));
            if (result == null)
            {
                return RedirectToAction("Index", new { searchTerm = id });
            }
            // IsEdit switches the shared Create view into edit mode; the current system defaults
            // then replace the record's decimal places and currency, but only when parameters were
            // returned.
            result.IsEdit = true;
            if (sysParam != null)
            {
                result.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
                result.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
                result.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;
                result.Currency = sysParam.Currency;
            }
            return View("Create", result);
        }
        [HttpPost]
        public async Task<ActionResult> Edit(CustTariffViewModel data)
        {
            // No duplicate check runs here, so an existing code is accepted and passed on to
            // UpdateAsync.
            CustTariffCreateViewModelValidatorExtension.ValidateCustTariffCreateInstance(this, data);
            var errors = new List<KeyValuePair<string, string>>();

            if (ModelState.IsValid)
            {
                var result = await _pantheonApiCustTariffClient.UpdateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaCustTariff>(data));
                if (result != null && !string.IsNullOrEmpty(result.Accusttariff))
                {
                    return Json(new { success = true, model = Mapper.Map<CustTariffViewModel>(result) });
                }
                data.Error = Localizer.Loc.Error;
                return Json(new { success = false, model = data });
            }

            foreach (var item in ViewData.ModelState)
            {
                if (item.Value.Errors.Any())
                {
                    errors.Add(new KeyValuePair<string, string>(item.Key, item.Value.Errors.First().ErrorMessage));
                }
            }
            return Json(new { success = false, errors });
        }
        public async Task<JsonResult> SearchCustTariffs(string search)
        {
            // The Select below runs when the JSON is serialized, attaching one shared object of
            // localized code, title and rate headers to each typeahead item so the client can
            // label its columns.
            var result = Mapper.Map<List<CustTariffTypeaheadViewModel>>(await _pantheonApiCustTariffClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, search));
            var localization = new { Code = Localizer.Loc.Code, Title = Localizer.Loc.Title, Rate = Localizer.Loc.Rate };
            return Json(result.Select(s =>
            {
                s.Localization = localization;
                return s;
            }),
            JsonRequestBehavior.AllowGet);
        }
    }
}
