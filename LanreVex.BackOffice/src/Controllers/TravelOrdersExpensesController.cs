/*
 * An MVC controller for the expenses of a travel order. It renders one page and answers AJAX calls
 * with JSON. Each action passes its work to the expense service, the travel order service or the
 * system parameter client. Create prepares a blank expense dated to the travel order and priced in
 * the system's default currency. EditDynamicallyExpense reloads a stored expense, overwrites its
 * fields, fetches a fresh exchange rate and saves it. The lookup actions turn currencies and
 * expense types into id/text pairs for dropdowns.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers 
{
    /// <summary>
    /// Placed on the class, this applies to every action, so a request without an authenticated
    /// user is turned away before any service is called.
    /// </summary>
    [Authorize]
    public class TravelOrdersExpensesController : Controller
    {
        private readonly ITravelOrdersExpensesService _travelOrdersExpensesService;
        private readonly ITravelOrdersService _travelOrdersService;
        /// <summary>
        /// Each call made through this client needs the current user's API token. Here it supplies
        /// the default currency.
        /// </summary>
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;

        public TravelOrdersExpensesController(
            ITravelOrdersExpensesService travelOrdersExpensesService,
            ITravelOrdersService travelOrdersService,
            IPantheonApiCountryClient pantheonApiCountryClient,
            ITravelOrdersDistancesService travelOrdersDistancesService,
            IPantheonApiSysParamClient pantheonApiSysParamClient) 
        { 
            _travelOrdersExpensesService = travelOrdersExpensesService;
            _travelOrdersService = travelOrdersService;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
        }

        public async Task<ActionResult> Create(int anNo, string acKey = "")
        {
            var travelOrdersExpensesViewModel = new TravelOrdersExpensesViewModel(anNo, acKey);
            
            // With a blank key, the view gets a model built only from the two arguments and no
            // service is called.
            if (!string.IsNullOrWhiteSpace(travelOrdersExpensesViewModel.acKey))
            {
                var expenses = await _travelOrdersExpensesService.GetExpenses(acKey, anNo);
                var travelOrder = await _travelOrdersService.GetTravelOrderAsync(acKey);
                var parameters = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
                
                travelOrdersExpensesViewModel.anNo = anNo;
                // This names the same object as the model above, so the single expense set through
                // it is part of the returned view.
                var travelOrdersExpensesViewModel2 = travelOrdersExpensesViewModel;
                TravelOrderExpense travelOrderExpense = new TravelOrderExpense();
                
                // A new expense starts on the travel order's date, in the currency taken from the
                // system parameters.
                travelOrderExpense.DateCost = travelOrder.Date;
                travelOrderExpense.Currency = parameters.Currency;
                travelOrdersExpensesViewModel2.travelOrderExpenseSingle = travelOrderExpense;
                
                // If the service returns null, the list keeps whatever value the view model was
                // constructed with.
                if (expenses != null)
                {
                    travelOrdersExpensesViewModel.travelOrderExpensesList = expenses;
                }
            }

            return View(travelOrdersExpensesViewModel);
        }

        [HttpPost]
        public async Task<JsonResult> CreateExpense(TravelOrderExpense travelOrderExpense)
        {
            await _travelOrdersExpensesService.CreateNewExpense(travelOrderExpense);
            return Json("Success", JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> EditDynamicallyExpense(int qId, decimal priceCurrency, string currency, string dateCost,
            decimal fxRate, bool notInCurrency, bool notForPayment, string expenseNote)
        {
            // The stored record is loaded first so that fields not passed in keep their saved
            // values.
            TravelOrderExpense travelOrderExpense = await _travelOrdersExpensesService.GetExpense(qId);
            var parameters = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            travelOrderExpense.PriceCurrency = priceCurrency;
            travelOrderExpense.Currency = currency;
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read.
            travelOrderExpense.DateCost = Convert.ToDateTime(dateCost);
            
            // The rate is looked up for the new currency and date, so it always matches the values
            // just assigned.
            travelOrderExpense.FxRate = await _travelOrdersService.GetFxRate(travelOrderExpense.Currency, travelOrderExpense.DateCost.Value);
            
            travelOrderExpense.NotInCurrency = notInCurrency;
            travelOrderExpense.NotForPayment = notForPayment;
            travelOrderExpense.Note = expenseNote;

            await _travelOrdersExpensesService.UpdateExpense(travelOrderExpense);

            return Json("Success", JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> UpdateExpense(TravelOrderExpense expense)
        {
            var result = await _travelOrdersExpensesService.UpdateExpense(expense);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetCurrencies(string searchTerm = null)
        {

            var apiCurrencies = await _travelOrdersExpensesService.GetCurrencies();

            // A null term keeps every currency, and so does an empty one, because Contains("") is
            // true. Matching ignores case, so "eu" matches "EUR".
            var currencies = apiCurrencies.Where(s => searchTerm == null || s.Currency.ToLower().Contains(searchTerm.ToLower()))
                .Select(s => new { id = s.Currency, text = s.Currency });

            return Json(currencies, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetExpenseTypes(string acKey)
        {
            // Expense types depend on the travel order's document type, so the order is loaded by
            // its key first.
            var travelOrder = await _travelOrdersService.GetTravelOrderAsync(acKey);

            var apiExpenseTypes = await _travelOrdersExpensesService.GetExpenseTypes(travelOrder.DocumentType);

            // The type code becomes a string id and the name becomes the display text.
            var expenseTypes = apiExpenseTypes.Select(s => new { id = s.Type.ToString(), text = s.Name });

            return Json(expenseTypes, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<string> CurrenciesDropDownValues(string searchTerm ="") => JsonConvert.SerializeObject(await _travelOrdersExpensesService.CurrenciesDropdownValues(searchTerm));


        [HttpGet]
        public async Task<string> ExpenseTypeDropDownValues(string docType, string searchTerm ="") => JsonConvert.SerializeObject(await _travelOrdersExpensesService.ExpenseTypeDropDownValues(docType, searchTerm));

        [HttpPost]
        public async Task<JsonResult> SaveExpense(TravelOrderExpense travelOrderExpense)
        {
            var result = await _travelOrdersExpensesService.SaveExpense(travelOrderExpense);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> DeleteExpense(int qId)
        {
            // Whatever the service reports for the delete is returned to the caller as JSON.
            var deleted = await _travelOrdersExpensesService.DeleteExpense(qId);

            return Json(deleted, JsonRequestBehavior.AllowGet);
        }
    }
}
