/*
 * Saves a list of workers for one plan date. It takes an optional From–To range and optional ids
 * for a resource and for the related WoEx records.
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
