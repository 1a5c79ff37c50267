/*
 * Contract for dashboards: they are listed and loaded by id with a localization, panel data is
 * prepared by acKey, and an Apolon scenario can be fetched. GetDashboardLocalization is
 * synchronous.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IDashboardService
    {
        Task<IEnumerable<LookupItemResponse>> GetDashboardsListAsync(string localization);
        Task<ZDashboard> GetDashboardAsync(int dashId, string localization);
        Task<StatusResponse> PrepareDataAsync(string panelAcKey);
        string GetDashboardLocalization();
        Task<ApolonScenario> GetApolonScenarioAsync(string acKey);
    }
}
