/*
 * Holds a DailyAllow string and a date, with no logic.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class DeleteDailyWageValue
    {
        public string DailyAllow { get; set; }
        public DateTime Date { get; set; }
    }
}
