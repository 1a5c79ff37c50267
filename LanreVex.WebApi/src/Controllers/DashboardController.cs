/*
 * Serves the dashboard endpoints for the signed-in user. It lists dashboards, returns one
 * dashboard, starts data preparation for a panel and returns Apolon scenarios. The user comes from
 * the request's claims: the dashboard calls pass the claims Id, and the scenario calls pass the
 * database user id instead.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[Route("api/[controller]")]
[ApiController]
public class DashboardController : ControllerBase
{    
    private readonly IDashManager _dashManager;
    private readonly IApolonManager _apolonManager;
    private readonly IDashLocalManager _dashLocalManager;

    public DashboardController(IDashManager dashManager, IApolonManager apolonManager, IDashLocalManager dashLocalManager)
    {
        _dashManager = dashManager;
        _apolonManager = apolonManager;
        _dashLocalManager = dashLocalManager;
    }

    [HttpGet]
    public IEnumerable<LookupItemResponse> GetDashboardsList(string localization)
    {
        var dashs = _dashManager.GetDashboardsList(UserClaimsHelper.Id(User));
        var dashsLocal = _dashLocalManager.GetDashLocals();

        foreach (var dash in dashs)
        {
            // A dashboard takes the AcName of the first local entry with the same AnNo. If no
            // entry matches, or the match has a null name, the dashboard keeps its own name. For
            // example, dashboard AnNo 7 named "Sales" with a local entry (7, "Prodaja") becomes
            // "Prodaja".
            var local = dashsLocal.FirstOrDefault(q => q.AnNo == dash.AnNo);
            dash.AcName = local?.AcName ?? dash.AcName;
        }

        // Sorting runs after the names are replaced, so the order follows the names the caller
        // sees, not the stored ones.
        return dashs.OrderBy(q => q.AcName).ToLookupItems();
    }

    [HttpGet("{dashId:int}")]
    public ZDashboard GetDashboard(int dashId, string localization)
    {
        var dash = _dashManager.GetDashboard(dashId, localization, UserClaimsHelper.Id(User));
        return dash;
    }

    [HttpPost("data/{panelAcKey}")]
    public StatusResponse PrepareData(string panelAcKey)
    {
        // Success is always reported as Ok; an exception from the manager propagates out of the
        // action.
        _dashManager.PrepareData(panelAcKey);

        return StatusResponse.Ok();
    }

    [HttpGet("apolon/{acKey}")]
    public ApolonScenario GetApolonScenario(string acKey)
    {

        string user = UserClaimsHelper.DatabaseUserId(User);

        var scenario = _apolonManager.GetApolonScenario(user, acKey);

        return scenario;
    }

    /// <summary>
    /// The same action name with no key; the manager picks the scenario from the user alone.
    /// </summary>
    [HttpGet("apolon")]
    public ApolonScenario GetApolonScenario()
    {
        string user = UserClaimsHelper.DatabaseUserId(User);

        var scenario = _apolonManager.GetApolonScenario(user);

        return scenario;
    }
}
