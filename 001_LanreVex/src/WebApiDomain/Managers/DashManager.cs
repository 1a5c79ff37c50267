/*
 * Builds dashboards for the web API from panels defined in the database. The list call returns
 * flagged dashboards minus a fixed set of ids and renames the language code CG to ME; the detail
 * call maps ME back to CG before querying, so the two calls agree. A dashboard is assembled from
 * one element query: its name comes from the first row, and each distinct panel runs its own SQL,
 * whose raw result is shaped into graph, table or map data plus filter values. The Google API key
 * is read from the database and attached to every dashboard response.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.ProcedureModels;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    public class DashManager : BaseManager<TZeDash>, IDashManager
    {
        /// <summary>
        /// These dashboard numbers are left out of GetDashboardsList; they do not affect
        /// GetDashboard.
        /// </summary>
        public readonly List<int> DashIgnoreIds = new List<int>
        {
            -59,
            -58,
            -53,
            -52,
            -51,
            -50
        };


        public DashManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<TZeDash> GetDashboardsList()
        {
            // Only dashboards flagged "T" in AcPa are listed, sorted by name.
            var dashboards = DbEntitySet.Where(q => q.AcPa == "T")
                             .Where(q => !DashIgnoreIds.Contains(q.AnNo))
                             .OrderBy(q => q.AcName)
                             .ToList();

            foreach (var dash in dashboards)
            {
                // Pick correct culture name
                if (dash.AcLangId.ToUpper() == "CG")
                {
                    dash.AcLangId = "ME";
                }
            }

            return dashboards;
        }

        public ZDashboard GetDashboard(int dashId, string localization)
        {
            // Rows are fetched once and reused for both the name and the panels; with no rows the
            // name is null and the panel list is empty.
            var dashElements = GetDashElements(dashId, localization);
            return new ZDashboard
            {
                DashId = dashId,
                DashName = dashElements.FirstOrDefault()?.DashName,
                GoogleApiKey = GetGoogleApiKey(),
                Panels = GetDashPanels(dashElements)
            };
        }

        private IEnumerable<TZePanelResult> GetDashElements(int dashId, string localization)
        {
            if (localization.ToUpper() == "ME")
            {
                localization = "CG";
            }

            var rawSql = SqlResourceHelper.GetResourceContent("Dashboard.GetDashElements");

            var result = SpCall.WithContext(Context)
                .WithSql(rawSql)
                .WithParameter(SqlDashParam.DashId, dashId)
                .WithParameter(SqlDashParam.Localization, localization)
                .Execute<TZePanelResult>()
                .ToList();

            return result;
        }

        private IEnumerable<ZDashPanel> GetDashPanels(IEnumerable<TZePanelResult> allPanelResults)
        {
            // Extract distinct and non repeatable elements
            var distinctPanelResults = allPanelResults.GroupBy(q => q.Qid)
                                                      .Select(q => q.First());

            var list = new List<ZDashPanel>();

            foreach (var panel in distinctPanelResults)
            {
                try
                {
                    var rawSql = BuildSqlDataQuery(panel);
                    var panelData = SpCall.WithContext(Context)
                                          .WithSql(rawSql)
                                          .ExecuteRawSql();
                    var panelResponse = panel.ToResponseModel();
                    // Only the converter matching the panel type fills its slot; the other two
                    // stay null.
                    panelResponse.DataGraph = panel.PanelType == ZPanelWebType.Graph ? panelData.ToGraphModels(panel, allPanelResults) : null;
                    panelResponse.DataTable = panel.PanelType == ZPanelWebType.Table ? panelData.ToTableModels(panel, allPanelResults) : null;
                    panelResponse.DataMap = panel.PanelType == ZPanelWebType.Map ? panelData.ToMapModels(panel, allPanelResults) : null;
                    panelResponse.FilterValuesList = panelData.ToFiltersList(panel.FilterColumn, panel.FilterSort);
                    list.Add(panelResponse);
                }
                catch (Exception)
                {

                }
            }

            return list;
        }

        private string BuildSqlDataQuery(TZePanelResult panel)
        {
            // With no table name the panel's own SQL text is run as given; otherwise every column
            // of the named table is read, so "Sales" gives SELECT * FROM [Sales].
            if (string.IsNullOrWhiteSpace(panel.PanelTable))
            {
                return panel.PanelSql;
            }

            return $"SELECT * FROM [{panel.PanelTable}]";
        }

        public string GetGoogleApiKey()
        {
            var rawSql = SqlResourceHelper.GetResourceContent("TravelOrders.GetGoogleApiKey");
            var data = SpCall.WithContext(Context)
                .WithSql(rawSql)
                .ExecuteScript<GoogleApiKey>();

            // Returns null when the script yields no row.
            return data.FirstOrDefault()?.acGoogleApiKey;
        }
    }
}
