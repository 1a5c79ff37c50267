/*
 * Declares listing TZeDash records and building one ZDashboard by dash id for a given localization
 * string.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashManager
    {
        IEnumerable<TZeDash> GetDashboardsList();
        ZDashboard GetDashboard(int dashId, string localization);
    }
}
