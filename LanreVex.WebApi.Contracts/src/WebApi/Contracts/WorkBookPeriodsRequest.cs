/*
 * Worker string and an optional date that may be null.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class WorkBookPeriodsRequest
    {
        public string Worker { get; set; }
        public DateTime? Date { get; set; }
    }
}
