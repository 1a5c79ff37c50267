/*
 * One job assignment of a worker, running from Date to an optional DateEnd, with its job and
 * department.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class WorkerJobResponse
    {
        public int Id { get; set; }
        public string Worker { get; set; }
        public DateTime Date { get; set; }
        public DateTime? DateEnd { get; set; }
        public string Job { get; set; }
        public string Dept { get; set; }
    }
}
