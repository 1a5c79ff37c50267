/*
 * Value breakdown of a travel order in one currency: mileage, daily allowance, expenses, returned
 * amount and total value. It also holds the AnExpensesPay and AnExpensesNoPay fields, a
 * calculation document and a sequence.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderValue
    {
        public string AcKey { get; set; }
        public string AcCurrency { get; set; }
        public decimal? AnMileage { get; set; }
        public decimal? AnDailyAllow { get; set; }
        public decimal? AnExpenses { get; set; }
        public decimal? AnReturned { get; set; }
        public decimal? AnValue { get; set; }
        public decimal? AnExpensesPay { get; set; }
        public decimal? AnExpensesNoPay { get; set; }
        public string CalcDokument { get; set; }
        public string AcSequence { get; set; }
    }
}
