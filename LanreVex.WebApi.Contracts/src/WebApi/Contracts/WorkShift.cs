/*
 * One worker's shift as non-nullable start and end times.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class WorkShift
    {
        public string Worker { get; set; }

        public DateTime TimeStart { get; set; }

        public DateTime TimeEnd { get; set; }
    }
}
