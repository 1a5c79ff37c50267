/*
 * Builds dashboards for a user. GetDashboardsList returns the dashboards flagged AcPa "T", minus
 * those in DashIgnoreIds, that the user may select according to TZeDashUserSecurities.
 * GetDashboard loads all element rows for one dashboard from an embedded SQL resource.
 * GetDashPanels then keeps one row per panel, runs that panel's own query, and shapes the data
 * into graph, table or map models through extension methods. PrepareData calls a prefetch stored
 * procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class DashManager : BaseManager<TZeDash>, IDashManager
    {
        /// <summary>
        /// Dashboards whose AnNo is in this list never appear in GetDashboardsList.
        /// </summary>
        public readonly List<int> DashIgnoreIds = new List<int> {-59, -58, -53, -52, -51, -50};

        public DashManager(PantheonDbContext context)
            : base(context) { }

        #region IDashManager members

        public IEnumerable<TZeDash> GetDashboardsList(int userId)
        {
            return DbEntitySet.Where(q => q.AcPa == "T")
                .Where(q => !DashIgnoreIds.Contains(q.AnNo))
                .Join(Context.TZeDashUserSecurities.Where(u => u.AnUserId == userId && u.AnPermissionSelect == true), d => d.AnQid, s => s.AnDashId, (d, s) => d)
                .OrderBy(q => q.AcName)
                .ToList();
        }
        #endregion

        public ZDashboard GetDashboard(int dashId, string localization, int userId)
        {
            var allPanelResults = GetDashElements(dashId, localization, userId);
            
            return new ZDashboard
            {
                DashId = dashId,
                DashName = allPanelResults.FirstOrDefault()?.DashName,
                GoogleApiKey = GetGoogleApiKey(),
                Panels = GetDashPanels(allPanelResults)
            };
        }

        public void PrepareData(string panelAcKey)
        {
            // Passes panelAcKey under the dashboard-id parameter name to the prefetch procedure;
            // nothing is read back.
            SpCall
                .WithContext(Context)
                .WithSpName("pZE_SetDashPrefetch")
                .WithParameter(Enums.SqlDashParam.DashId, panelAcKey)
                .ExecuteCommand();
        }

        private IEnumerable<TZePanelResult> GetDashElements(int dashId, string localization, int userId)
        {
            // known issue that pZE_GetDashElements does not accepts ME as localization input value
            if (localization.ToUpper() == "ME")
            {
                localization = "CG";
            }

            string sql = Resources.SqlResourceHelper.GetResourceContent("Dashboard.GetDashElements");

            return SpCall
                .WithContext(Context)
                .WithSql(sql)
                .WithParameter(Enums.SqlDashParam.DashId, dashId)
                .WithParameter(Enums.SqlDashParam.Localization, localization)
                .WithParameter(Enums.SqlDashParam.UserId, userId)
                .Execute<TZePanelResult>().ToList();

        }

        private IEnumerable<ZDashPanel> GetDashPanels(IEnumerable<TZePanelResult> allPanelResults)
        {
            var result = new List<ZDashPanel>();

            // Element rows repeat per panel, so grouping by Qid and taking the first row gives one
            // entry per panel. For example, rows with Qid 7, 7, 9 yield two panels and a
            // totalCount of 2.
            var panels = allPanelResults.GroupBy(q => q.Qid).Select(q => q.First());
            var totalCount = panels.Count();

            foreach (var panel in panels)
            {
                // A panel whose query or mapping throws is silently left out, and the remaining
                // panels are still returned.
                try
                {
                    var panelSql = BuildSqlDataQuery(panel);
                    
                    var data = SpCall
                        .WithContext(Context)
                        .WithSql(panelSql)
                        .ExecuteRawSql();
                    
                    var response = panel.ToResponseModel(totalCount);
                    // The rows from the panel query feed only the model that matches the panel
                    // type, and the other models stay null. Filter values are built for every
                    // panel from its filter column and sort.
                    response.DataGraph = panel.PanelType == ZPanelWebType.Graph ? data.ToGraphModels(panel, allPanelResults) : null;
                    response.DataTable = panel.PanelType == ZPanelWebType.Table ? data.ToTableModels(panel, allPanelResults) : null;
                    response.DataMap = panel.PanelType == ZPanelWebType.Map || panel.PanelType == ZPanelWebType.MapK ? data.ToMapModels(panel, allPanelResults) : null;
                    response.FilterValuesList = data.ToFiltersList(panel.FilterColumn, panel.FilterSort);

                    result.Add(response);
                }
                catch (Exception) { /* continue */ }
            }

            return result;
        }

        private string BuildSqlDataQuery(TZePanelResult panel)
        {
            // A named PanelTable takes precedence over PanelSql. For example, PanelTable "Sales"
            // yields SELECT * FROM [Sales], while a blank table name runs PanelSql unchanged.
            if (string.IsNullOrWhiteSpace(panel.PanelTable))
            {
                return panel.PanelSql;
            }
            return $"SELECT * FROM [{panel.PanelTable}]";
        }

        public string GetGoogleApiKey()
        {
            string sql = Resources.SqlResourceHelper.GetResourceContent("TravelOrders.GetGoogleApiKey");

            var response = SpCall
                .WithContext(Context)
                .WithSql(sql)
                .ExecuteScript<GoogleApiKey>();

            // Returns null when the script yields no row.
            return response.FirstOrDefault()?.acGoogleApiKey;
        }
    }
}
