/*
 * Declares listing a user's dashboards, loading one dashboard by id and localization, and
 * preparing panel data by key.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashManager
    {
        IEnumerable<TZeDash> GetDashboardsList(int userId);
        ZDashboard GetDashboard(int dashId, string localization, int userId);
        void PrepareData(string panelAcKey);
    }
}
