/*
 * Holds a travel order key and number with an expense list and one working expense. Both
 * constructors give an empty list and a new single item. Only the second one takes anNo, which is
 * required there while acKey is optional.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class TravelOrdersExpensesViewModel
    {
        public string acKey { get; set; }
        public int anNo { get; set; }
        public IEnumerable<TravelOrderExpense> travelOrderExpensesList { get; set; }
        public TravelOrderExpense travelOrderExpenseSingle { get; set; }

        public TravelOrdersExpensesViewModel()
        {
            acKey = "";
            anNo = 0;
            travelOrderExpensesList = new List<TravelOrderExpense>();
            travelOrderExpenseSingle = new TravelOrderExpense();
        }

        /// <summary>
        /// anNo comes first because a required parameter cannot follow the optional acKey; new
        /// TravelOrdersExpensesViewModel(5) gives anNo 5 and acKey "".
        /// </summary>
        public TravelOrdersExpensesViewModel(int anNo, string acKey = "")
        {
            this.acKey = acKey;
            this.anNo = anNo;
            travelOrderExpensesList = new List<TravelOrderExpense>();
            travelOrderExpenseSingle = new TravelOrderExpense();
        }
    }
}
