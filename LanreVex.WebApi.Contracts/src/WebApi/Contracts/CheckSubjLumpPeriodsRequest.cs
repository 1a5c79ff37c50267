/*
 * Request data naming a subject and a number, with a date range whose ends may be null.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class CheckSubjLumpPeriodsRequest
    {
        public string Subject { get; set; }

        public int AnNo { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }
    }
}
