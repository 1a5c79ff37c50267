/*
 * Reads and synchronizes the set of status codes stored for a worker. UpdateWorkerStatuses
 * compares the stored rows with the requested codes. It removes the stored ones that weren't
 * requested, adds the requested ones that are missing, saves in one call and reports success as a
 * bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrPrsnStatusManager : BaseManager<ThrPrsnStatus>, IThrPrsnStatusManager
    {
        public ThrPrsnStatusManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<ThrPrsnStatus> GetWorkerStatusesById(string workerId)
        {            
            return Context.ThrPrsnStatus.Where(x=>x.acWorker==workerId);
        }

        public bool UpdateWorkerStatuses(string workerId, List<string> workerStatuses, int userId)
        {
            // The query is deferred, and both differences are computed from it. For example,
            // stored {A, B} and requested {B, C} remove A and add C, while B keeps its audit
            // fields. A code requested twice but not stored produces two new rows.
            var personStatuses = Context.ThrPrsnStatus.Where(x=>x.acWorker==workerId);

            //Stored statuses (personStatuses) that are not in workerStatuses
            var statusesToRemove = personStatuses
                .Where(x => !workerStatuses.Any(y => y == x.acStatus && x.acWorker == workerId))
                .ToList();

            //Statuses that are in workerStatuses, but not in personStatuses
            var statusesToAdd = workerStatuses
                .Where(x=>!personStatuses.Any(y=>y.acStatus==x && y.acWorker==workerId))
                .Select(x => new ThrPrsnStatus()
                    {
                        acWorker = workerId,
                        acStatus = x,
                        adTimeChg = DateTime.Now,
                        adTimeIns = DateTime.Now,
                        anUserChg = userId,
                        anUserIns = userId
                    })
                .ToList();
            // Only the save is guarded; errors from building the differences above propagate to
            // the caller.
            try
            {
                Context.ThrPrsnStatus.RemoveRange(statusesToRemove);
                Context.ThrPrsnStatus.AddRange(statusesToAdd);
                Context.SaveChanges();

                return true;
            }
            catch(Exception)
            {
                return false;
            }                                   
        }
    }
}
