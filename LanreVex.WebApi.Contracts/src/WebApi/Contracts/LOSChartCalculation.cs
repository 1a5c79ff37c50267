/*
 * Holds a worker string and a non-nullable date, with no logic.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class LOSChartCalculation
    {
        public string Worker { get; set; }
        public DateTime Date { get; set; }
    }
}
