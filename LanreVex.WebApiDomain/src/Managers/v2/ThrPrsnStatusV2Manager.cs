/*
 * Replaces a worker's set of status codes with a given list by diffing it against the stored rows.
 * Stored codes missing from the list are removed, and listed codes not yet stored are added with
 * insert and change audit fields. The changes are only staged on the context; the caller saves
 * them.
 */
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class ThrPrsnStatusV2Manager : BaseManager<ThrPrsnStatus>, IThrPrsnStatusV2Manager
    {
        public ThrPrsnStatusV2Manager(PantheonDbContext context) : base(context)
        {
        }

        public void UpdateWorkerStatuses(string workerId, IEnumerable<string> workerStatuses, int userId)
        {
            // The rows are loaded into memory, so both diffs below run as in-memory LINQ.
            var personStatuses = Context.ThrPrsnStatus.Where(x => x.acWorker == workerId).ToList();

            List<ThrPrsnStatus> mustBeDeleted = personStatuses
                .Where(x => !workerStatuses.Any(y => y == x.acStatus && x.acWorker == workerId)).ToList();

            // A code listed twice and not yet stored yields two new rows.
            List<ThrPrsnStatus> mustBeAdded = workerStatuses
                .Where(x => !personStatuses.Any(y => y.acStatus == x && y.acWorker == workerId))
                .Select(x => new ThrPrsnStatus
                {
                    acWorker = workerId,
                    acStatus = x,
                    adTimeChg = DateTime.Now,
                    adTimeIns = DateTime.Now,
                    anUserChg = userId,
                    anUserIns = userId
                }).ToList();

            // An empty list removes every status of the worker.
            Context.ThrPrsnStatus.RemoveRange(mustBeDeleted);
            Context.ThrPrsnStatus.AddRange(mustBeAdded);
        }
    }
}
