/*
 * Declares the client contract for travel-order expenses: listing by document key and number,
 * reading, adding, updating and deleting by qId, looking up expense types and currencies, and
 * copying an expense to a travel order.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiTravelOrdersExpensesClient
   {
      /// <summary>
      /// Expenses are listed by acKey plus anNo, but read and deleted by an integer qId.
      /// </summary>
      Task<IEnumerable<TravelOrderExpense>> GetExpenses(string token, string acKey, int anNo);
      Task<TravelOrderExpense> GetExpense(string token, int qId);
      Task<TravelOrderExpense> AddExpense(string token, TravelOrderExpense expense);
      Task<TravelOrderExpense> UpdateExpense(string token, TravelOrderExpense expense);
      Task<bool> Delete(string token, int qId);
      Task<IEnumerable<TravelOrderExpenseTypeResponse>> GetExpenseTypes(string token, string docType);
      Task<IEnumerable<PaCurrency>> GetCurrencies(string token);
      Task<IEnumerable<CurrenciesLookupItems>> GetCurrenciesLookupItems(string token, string searchTerm);
      Task<IEnumerable<TravelOrderExpenseTypeResponse>> GetExpenseTypeDropDownValues(string token, string docType, string searchTerm);
      Task<StatusResponse> CopyExpenseToTravelOrder(string token, CopyTravelOrderExpense data);
   }
}
