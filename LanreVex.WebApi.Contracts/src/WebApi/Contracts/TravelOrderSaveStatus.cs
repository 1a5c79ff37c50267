/*
 * Save result for a travel order: one status string for the header and one for each part named in
 * TravelOrderSaveFlags.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderSaveStatus
    {
        public string AcKey { get; set; }
        public string HeaderStatus { get; set; }
        public string DailyAllowsStatus { get; set; }
        public string DistancesStatus { get; set; }
        public string ExpensesStatus { get; set; }
        public string AttachmentsStatus { get; set; }
    }
}
