/*
 * Wraps a dashboard web API behind async methods that list dashboards, load one dashboard, load an
 * Apolon scenario and ask the server to prepare panel data. Each request is authorized with the
 * current user's token, which is read at call time. GetDashboardLocalization produces a language
 * code that callers can pass as the localization argument to the list and load methods.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using Loc = LanreVex_Data.Localizations.Localizer.Loc;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class DashboardService : IDashboardService
    {
        /// <summary>
        /// The only field. It is set once in the constructor and shared by every request method.
        /// </summary>
        private readonly IPantheonApiHelper _apiHelper;

        public DashboardService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<IEnumerable<LookupItemResponse>> GetDashboardsListAsync(string localization)
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken
                , "/dashboard?localization=" + localization);
        }

        public async Task<ZDashboard> GetDashboardAsync(int dashId, string localization)
        {
            var dashboard = await _apiHelper.GetAsync<ZDashboard>(CurrentUser.PantheonWebApiToken
                , string.Format("/dashboard/{0}?localization={1}", dashId, localization));
            // Add "Get Summary" options to table panels filter dropdowns
            foreach (var tp in dashboard.Panels.Where(q => q.Type == ZPanelWebType.Table && q.FilterAddSummary))
            {
                // Inserting at index 0 makes the summary option the first entry in the dropdown,
                // ahead of the values the API returned.
                tp.FilterValuesList.Insert(0, Loc.FilterSummary);
            }

            return dashboard;
        }

        public async Task<StatusResponse> PrepareDataAsync(string panelAcKey)
        {
            // The POST has no body. The panel key is the last route segment, and the server's
            // status reply is returned as is.
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, "/dashboard/data/" + panelAcKey, null);
        }

        public string GetDashboardLocalization()
        {
            var challit = Loc.CurrentLanguage.ToString();

            // Maps language codes to the dashboard's codes: SL to SI, MN to CG, EN to EU. Other
            // codes pass through unchanged.
            if (challit.Equals("SL", System.StringComparison.OrdinalIgnoreCase))
                return "SI";

            else if (challit.Equals("MN", System.StringComparison.OrdinalIgnoreCase))
                return "CG";

            else if (challit.Equals("EN", System.StringComparison.OrdinalIgnoreCase))
                return "EU";

            // Matching ignores case, but an unmapped code is returned with its original casing, so
            // "de" stays "de".
            return challit;
        }

        /// <summary>
        /// Akcija koja iz web-api-a dohvaca selektirani Apolon dashboard
        /// </summary>
        public async Task<ApolonScenario> GetApolonScenarioAsync(string acKey)
        {
            // With no key, the base route is used.
            var route = string.IsNullOrEmpty(acKey) ? "/dashboard/apolon" : ("/dashboard/apolon/" + acKey);
            // For example, key "X1" requests "/dashboard/apolon/X1".
            return await _apiHelper.GetAsync<ApolonScenario>(CurrentUser.PantheonWebApiToken, route);
        }
    }
}
