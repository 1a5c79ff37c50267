/*
 * Manages leader assignments stored as worker-group rows with group "LEADER", keyed by worker and
 * job id. UpdateLeaders removes the passed rows and adds new ones. Neither method calls
 * SaveChanges, so the caller must save to persist the changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2;

public class ThrPrsnWorkerGroupV2Manager : BaseManager<ThrPrsnWorkerGroup>, IThrPrsnWorkerGroupV2Manager
{
    public ThrPrsnWorkerGroupV2Manager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<ThrPrsnWorkerGroup> GetLeadersByWorkerAndJob(string worker, int jobId)
    {
        return DbEntitySet.Where(q => q.acWorker == worker && q.anId == jobId);
    }

    public void UpdateLeaders(int jobId, string worker, IEnumerable<ThrPrsnWorkerGroup> currentLeaders, IEnumerable<string> newLeaders)
    {
        // The passed rows are only staged for deletion; the Any check skips an empty list.
        if (currentLeaders.Any())
            DbEntitySet.RemoveRange(currentLeaders);

        AddLeaders(jobId, worker, newLeaders);
    }

    public void AddLeaders(int jobId, string worker, IEnumerable<string> newLeaders)
    {
        foreach (var leader in newLeaders)
        {
            // Each code in newLeaders becomes one row with both timestamps set to the local time.
            // A code listed twice produces two rows.
            var newLeader = new ThrPrsnWorkerGroup
            {
                acWorkerDest = leader,
                acWorker = worker,
                acWorkerGroup = "LEADER",
                adTimeIns =DateTime.Now,
                adTimeChg =DateTime.Now,
                anId = jobId
            };

            DbEntitySet.Add(newLeader);
        }
    }
}
