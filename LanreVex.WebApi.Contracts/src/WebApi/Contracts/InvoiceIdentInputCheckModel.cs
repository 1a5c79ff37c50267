/*
 * Holds a worker, a date, a start time and a duration. Both times are TimeSpan values kept
 * separate from the date.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class InvoiceIdentInputCheckModel
    {
        public string Worker { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan DurationTime { get; set; }
    }
}
