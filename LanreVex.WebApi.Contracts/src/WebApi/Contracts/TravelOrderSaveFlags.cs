/*
 * Boolean choices of which parts of a travel order to save: distances, DailyAllows, expenses and
 * attachments.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderSaveFlags
    {
        public bool SaveDistances { get; set; }
        public bool SaveDailyAllows { get; set; }
        public bool SaveExpenses { get; set; }
        public bool SaveAttachments { get; set; }
    }
}
