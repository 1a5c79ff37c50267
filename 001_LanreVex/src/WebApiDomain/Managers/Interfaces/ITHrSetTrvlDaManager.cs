/*
 * Contract for dated THrSetTrvlDa values per acDailyAllow code: list, last value, lookup by code
 * and date, and add, update or delete.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetTrvlDaManager
    {
        IEnumerable<THrSetTrvlDa> GetDailyWageValues(string acDailyAllow);
        THrSetTrvlDa GetLastDailyWageValue(string acDailyAllow);
        /// <summary>
        /// The date parameter is nullable here and in the delete method.
        /// </summary>
        THrSetTrvlDa GetById(string acDailyAllow, DateTime? date);
        THrSetTrvlDa AddDailyWageValue(DailyWageValue dailyAllow, int userId);
        THrSetTrvlDa UpdateDailyWageValue(DailyWageValue dailyWageValue, int userId);
        THrSetTrvlDa DeleteDailyWageValue(string acDailyAllow, DateTime? date);
    }
}
