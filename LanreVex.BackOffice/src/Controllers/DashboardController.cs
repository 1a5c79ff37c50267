/*
 * Serves dashboard pages and their JSON helpers to users who hold the dashboard role. Every
 * dashboard lookup runs through GetDashboardAsync. It reads the service's localization id and,
 * when no id is given, falls back to the first dashboard in that localization's list. Apolon loads
 * a scenario by key and lets the scenario helper pick the repetition and the current dashboard. It
 * then attaches that dashboard's content to the scenario before rendering.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using Newtonsoft.Json;
using LanreVex.BackOffice.Helpers;

namespace LanreVex.BackOffice.Controllers
{
    [RedirectAuthorize(Roles = "SIFDASH", Granules = "GR_BI")]
    public class DashboardController : Controller
    {
        private readonly IDashboardService dashboardService;

        public DashboardController(IDashboardService dashboardService)
        {
            this.dashboardService = dashboardService;
        }

        [HttpGet]
        [SiteHelp(HelpId = "1000003840")]
        public async Task<ActionResult> Index(int dashId = 0)
        {
            // A dashId of 0, the default when the query string omits it, makes the helper load the
            // first listed dashboard.
            var currentDashboard = await GetDashboardAsync(dashId);

            return View(currentDashboard);
        }

        [HttpGet]
        [SiteHelp(HelpId = "1000003840")]
        public async Task<ActionResult> Apolon(string acKey, int repetition = 0, int dashId = 0)
        {
            // A key that matches no scenario gets an empty one, so the page shows an empty
            // dashboard.
            var apolon = await dashboardService.GetApolonScenarioAsync(acKey) ?? new ApolonScenario { Items = Enumerable.Empty<ApolonScenarioItem>() };

            // Repetition is set before the current dashboard is chosen, and both calls see the
            // requested dashId.
            ApolonScenarioHelper.SetRepetition(apolon, dashId, repetition);
            ApolonScenarioHelper.SetDashboard(apolon, dashId);

            // An empty scenario yields id 0 here.
            int apolonDashId = apolon?.CurrentDash.Id ?? 0;

            // Id 0 is not passed on, because GetDashboardAsync would treat it as a request for the
            // first dashboard; the scenario gets a blank ZDashboard instead.
            apolon.Dashboard = apolonDashId != 0
                ? await GetDashboardAsync(apolonDashId)
                : new ZDashboard();

            return View("Apolon", apolon);
        }

        [HttpGet]
        public async Task<JsonResult> GetDashboards(string searchTerm)
        {
            string locId = dashboardService.GetDashboardLocalization();
            var dashboards = await dashboardService.GetDashboardsListAsync(locId);
            var select2Dashboards =
                Select2Helper.ToSelect2DropdownItems(dashboards, searchTerm, false);

            return Json(select2Dashboards, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> PrepareData(string panelAcKey)
        {
            var response = await dashboardService.PrepareDataAsync(panelAcKey);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        private async Task<ZDashboard> GetDashboardAsync(int dashId)
        {
            var locId = dashboardService.GetDashboardLocalization();

            var firstDashboard = (await dashboardService.GetDashboardsListAsync(locId)).FirstOrDefault();

            // Convert.ToInt32 returns 0 for a null string, so an empty list leaves dashId at 0. A
            // first key of "12" would load dashboard 12, and a non-numeric key throws
            // FormatException.
            dashId = dashId == 0 ? Convert.ToInt32(firstDashboard?.Key?.ToString()) : dashId;

            return await dashboardService.GetDashboardAsync(dashId, locId);
        }
    }
}
