/*
 * Declares the expense operations for a travel order position. These cover listing, creating,
 * reading, updating, saving and deleting expenses, along with currency and expense type lookups
 * and copying an expense to a travel order.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITravelOrdersExpensesService
    {
        /// <summary>
        /// Expenses are listed per AcKey and anNo, while a single expense is read or deleted by
        /// qId.
        /// </summary>
        Task<IEnumerable<TravelOrderExpense>> GetExpenses(string AcKey, int anNo);
        Task<TravelOrderExpense> CreateNewExpense(TravelOrderExpense travelOrder);
        Task<TravelOrderExpense> GetExpense(int qId);
        Task<TravelOrderExpense> UpdateExpense(TravelOrderExpense expense);
        Task<IEnumerable<PaCurrency>> GetCurrencies();
        /// <summary>
        /// Expense types are looked up per docType, both as a list and as dropdown values.
        /// </summary>
        Task<IEnumerable<TravelOrderExpenseTypeResponse>> GetExpenseTypes(string docType);
        Task<TravelOrderExpense> SaveExpense(TravelOrderExpense travelOrderExpense);
        /// <summary>
        /// Returns a bool for the outcome rather than a status object.
        /// </summary>
        Task<bool> DeleteExpense(int qId);
        Task<IEnumerable<Select2Response>> CurrenciesDropdownValues(string searchTerm);
        Task<IEnumerable<Select2Response>> ExpenseTypeDropDownValues(string docType, string searchTerm = "");
        Task<StatusResponse> CopyExpenseToTravelOrder(CopyTravelOrderExpense data);
    }
}
