/*
 * Returns a worker's group leaders by loading a named SQL script from resources, running it
 * through SpCall with the worker as a parameter, and mapping rows to VhrPrsnWorkerGroup.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers;

public class VhrPrsnWorkerGroupManager(PantheonDbContext context)
    : BaseManager<VhrPrsnWorkerGroup>(context), IVhrPrsnWorkerGroupManager
{
    public IEnumerable<VhrPrsnWorkerGroup> GetLeadersList(string worker)
    {
        var script = SqlResourceHelper.GetResourceContent("TimeAttendance.GetLeadersFromLastActiveJob");

        // The worker value goes in as the Worker parameter, not concatenated into the script text.
        return SpCall
            .WithContext(Context)
            .WithSql(script)
            .WithParameter("Worker", worker)
            .ExecuteScript<VhrPrsnWorkerGroup>();
    }
}
