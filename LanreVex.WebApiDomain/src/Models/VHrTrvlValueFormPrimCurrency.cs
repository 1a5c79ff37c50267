/*
 * Holds nullable amounts for one AcKey: mileage, daily allowance, expenses, AnExpensesPay,
 * AnExpensesNoPay and value, so any of them may be absent.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class VHrTrvlValueFormPrimCurrency
    {
        public string AcKey { get; set; }
        public decimal? AnMileage { get; set; }
        public decimal? AnDailyAllow { get; set; }
        public decimal? AnExpenses { get; set; }
        public decimal? AnValue { get; set; }
        public decimal? AnExpensesPay { get; set; }
        public decimal? AnExpensesNoPay { get; set; }
    }
}
