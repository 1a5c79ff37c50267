/*
 * Request saving a list of workers to a daily plan for one Date, with optional From and To times
 * and four optional integer ids.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class SaveDailyPlanWorkersRequest
    {
        public List<string> Workers { get; set; }

        public DateTime Date { get; set; }

        public DateTime? From { get; set; }

        public DateTime? To { get; set; }

        public int? ResourceQId { get; set; }
        public int? WoExQId { get; set; }
        public int? WoExItemQId { get; set; }
        public int? WoExItemResourceQId { get; set; }
    }
}
