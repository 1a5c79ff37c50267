/*
 * Contract for THrSetTrvl records: queryable list from a PagedRequest, lookup by code, add and
 * update from DailyWageDetails with a user id, delete by code.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetTrvlManager
    {
        IQueryable<THrSetTrvl> GetDailyWages(PagedRequest pagedRequest);
        THrSetTrvl GetByCode(string dailyAllow);
        THrSetTrvl AddDailyWage(DailyWageDetails dailyWage, int userId);
        THrSetTrvl UpdateDailyAllow(DailyWageDetails dailyWage, int userId);
        THrSetTrvl DeleteDailyWage(string dailyWageCode);
    }
}
