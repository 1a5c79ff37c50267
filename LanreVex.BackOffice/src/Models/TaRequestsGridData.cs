/*
 * Holds one request row for a grid, identified by AnQId. It carries the worker, leader, request
 * and absence types, both comments and the status, with every date-time already formatted as a
 * string.
 */
namespace LanreVex.BackOffice.Models
{
    public class TaRequestsGridData
    {
        public int AnQId { get; set; }
        public string Worker { get; set; }
        public string Leader { get; set; }
        public string TypeOfRequest { get; set; }
        public string AbsenceType { get; set; }
        public string DateTimeFrom { get; set; }
        public string DateTimeTo { get; set; }
        public string WorkerComment { get; set; }
        public string LeaderComment { get; set; }
        public string Status { get; set; }
        public string RequestDateTime { get; set; }
    }
}
