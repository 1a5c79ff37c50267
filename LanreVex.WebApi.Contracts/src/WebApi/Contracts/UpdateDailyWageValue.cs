/*
 * Pairs a DateTime with a DailyWageValue for an update.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class UpdateDailyWageValue
    {
        public DateTime Date { get; set; }
        public DailyWageValue DailyWageValue { get; set; }
    }
}
