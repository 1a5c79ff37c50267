/*
 * Display summary of one travel order: worker, job, dates and times, distances and cities,
 * vehicle, allowances and totals. Every field is text except Total, so the values arrive already
 * formatted.
 */
namespace LanreVex.BackOffice.Models.TravelOrders
{
    public class TravelOrderInfo
    {
        public string AcKey { get; set; }
        public string Worker { get; set; }
        public string Job { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public string TimeFrom { get; set; }
        public string TimeTo { get; set; }
        public string DistanceFrom { get; set; }
        public string CityFrom { get; set; }
        public string DistanceTo { get; set; }
        public string CityTo { get; set; }
        public string Vehicle { get; set; }
        public string NumberOfHours { get; set; }
        public string DailyAllowTotal { get; set; }
        public string NumberOfDailyAllows { get; set; }
        public string DailyAllowAmount { get; set; }
        public string DistanceTotal { get; set; }
        public string ExpenseTotal { get; set; }
        /// <summary>
        /// Total is the only numeric member, so it is the one figure that can be summed or compared
        /// without parsing.
        /// </summary>
        public decimal Total { get; set; }
        public string Days { get; set; }
        public string Hours { get; set; }
        public string PurposeFrom { get; set; }
    }
}
