/*
 * Display strings for a travel order header: the job, the document type both as shown and raw, and
 * the worker's name and legislation.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderHeaderDisplay
    {
        public string Job { get; set; }
        public string ShowDocType { get; set; }
        public string DocumentType { get; set; }
        public string WorkerFullName { get; set; }
        public string WorkerLegislation { get; set; }
    }
}
