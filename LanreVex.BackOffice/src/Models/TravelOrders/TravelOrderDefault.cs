/*
 * Default values for a travel order. JobId is nullable, so it can be absent even while JobName
 * holds text.
 */
namespace LanreVex.BackOffice.Models.TravelOrders
{
    public class TravelOrderDefault
    {
        public string DocumentType { get; set; }
        public string Vehicle { get; set; }
        public int? JobId { get; set; }
        public string JobName { get; set; }
        public string Department { get; set; }
        public string WorkerFullName { get; set; }
        public string DisplayWorker { get; set; }
    }
}
