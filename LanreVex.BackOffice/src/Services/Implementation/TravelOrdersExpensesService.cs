/*
 * Forwards expense operations for a travel order to the remote expenses client, and every call
 * passes CurrentUser.PantheonWebApiToken. Most methods return the client's result unchanged. Two
 * methods reshape lookups into key/value dropdown items, and one method chooses between add and
 * update from the expense's id. Expenses are listed per order key and per leg number (anNo).
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementation
{
	public class TravelOrdersExpensesService : ITravelOrdersExpensesService
	{
		private readonly IPantheonApiTravelOrdersExpensesClient _pantheonApiTravelOrdersExpensesClient;

		public TravelOrdersExpensesService(IPantheonApiTravelOrdersExpensesClient pantheonApiTravelOrdersExpensesClient)
		{
			_pantheonApiTravelOrdersExpensesClient = pantheonApiTravelOrdersExpensesClient;
		}

		/// <summary>
		/// Expenses are fetched for one leg of the order, identified by the order key together with
		/// anNo.
		/// </summary>
		public async Task<IEnumerable<TravelOrderExpense>> GetExpenses(string AcKey, int anNo)
		{
			return await _pantheonApiTravelOrdersExpensesClient.GetExpenses(CurrentUser.PantheonWebApiToken, AcKey, anNo);
		}

		public async Task<TravelOrderExpense> GetExpense(int qId)
		{
			return await _pantheonApiTravelOrdersExpensesClient.GetExpense(CurrentUser.PantheonWebApiToken, qId);
		}

		public async Task<TravelOrderExpense> CreateNewExpense(TravelOrderExpense travelOrder)
		{
			return await _pantheonApiTravelOrdersExpensesClient.AddExpense(CurrentUser.PantheonWebApiToken, travelOrder);
		}

		public async Task<TravelOrderExpense> UpdateExpense(TravelOrderExpense expense)
        {
            return await _pantheonApiTravelOrdersExpensesClient.UpdateExpense(CurrentUser.PantheonWebApiToken, expense);
		}

		public async Task<IEnumerable<PaCurrency>> GetCurrencies()
		{
			return await _pantheonApiTravelOrdersExpensesClient.GetCurrencies(CurrentUser.PantheonWebApiToken);
		}

		public async Task<IEnumerable<TravelOrderExpenseTypeResponse>> GetExpenseTypes(string docType)
		{
			return await _pantheonApiTravelOrdersExpensesClient.GetExpenseTypes(CurrentUser.PantheonWebApiToken, docType);
		}

		/// <summary>
		/// The currency code serves as both the key and the shown text. The empty default search
		/// term goes to the client unchanged, and the projection runs only when the caller
		/// enumerates the result.
		/// </summary>
		public async Task<IEnumerable<Select2Response>> CurrenciesDropdownValues(string searchTerm = "")
		{
			return (await _pantheonApiTravelOrdersExpensesClient.GetCurrenciesLookupItems(CurrentUser.PantheonWebApiToken, searchTerm)).Select(x => new Select2Response
			{
				Key = x.Currency,
				Value = x.Currency
			}); ;
		}

		/// <summary>
		/// The numeric Type becomes the key as text, and Name is shown. As with currencies, a null
		/// list from the client would make Select throw ArgumentNullException.
		/// </summary>
		public async Task<IEnumerable<Select2Response>> ExpenseTypeDropDownValues(string docType, string searchTerm = "")
		{
			return (await _pantheonApiTravelOrdersExpensesClient.GetExpenseTypeDropDownValues(CurrentUser.PantheonWebApiToken, docType, searchTerm)).Select(x => new Select2Response
			{
				Key = x.Type.ToString(),
				Value = x.Name
			});;
		}

		/// <summary>
		/// As in SaveDailyAllow, a QId of 0 means a new expense that is added. Any other value
		/// means an existing expense that is updated.
		/// </summary>
		public async Task<TravelOrderExpense> SaveExpense(TravelOrderExpense travelOrderExpense)
		{
			if (travelOrderExpense.QId == 0)
			{
				return await _pantheonApiTravelOrdersExpensesClient.AddExpense(CurrentUser.PantheonWebApiToken, travelOrderExpense);
			}
			else
			{
				return await _pantheonApiTravelOrdersExpensesClient.UpdateExpense(CurrentUser.PantheonWebApiToken, travelOrderExpense);
			}
		}

		public async Task<bool> DeleteExpense(int qId)
		{
			return await _pantheonApiTravelOrdersExpensesClient.Delete(CurrentUser.PantheonWebApiToken, qId);
		}

        /// <summary>
        /// The copy request goes to the client unchanged, and the client's status response is
        /// returned without being inspected.
        /// </summary>
        public async Task<StatusResponse> CopyExpenseToTravelOrder(CopyTravelOrderExpense data)
        {
            return await _pantheonApiTravelOrdersExpensesClient.CopyExpenseToTravelOrder(CurrentUser.PantheonWebApiToken, data);
        }
    }
}
