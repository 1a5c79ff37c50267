/*
 * Holds decimal amounts for one acKey: mileage, daily allowance, expenses, value, field bonus and
 * the other split amounts. All are non-nullable, so an unset amount reads as zero rather than
 * null.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class TrvlValue
    {
        public string acKey { get; set; }
        public decimal anMileage { get; set; }
        public decimal anDailyAllow { get; set; }
        public decimal anExpenses { get; set; }
        public decimal anValue { get; set; }
        public decimal anFieldBonus { get; set; }
        public decimal anExpNoJOPPD { get; set; }
        public decimal anPaymendInKind { get; set; }
        public decimal anExpensesPay { get; set; }
        public decimal anExpensesNoPay { get; set; }
    }
}
