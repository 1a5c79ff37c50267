/*
 * Returns active resources ordered by key, optionally narrowed to those a worker is linked to
 * through the VHfResursWorkers view.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Linq;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThfSetResursManager : GDPRManager<THfSetResurs>, IThfSetResursManager
    {
        public ThfSetResursManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THfSetResurs> Get()
        {
            return DbEntitySet.Where(x => x.AcStatus == "A").OrderBy(x => x.AcKey);
        }

        public IQueryable<THfSetResurs> GetWorkersResources(string acWorker = "")
        {
            var workerResources = Context.VHfResursWorkers.Where(y => y.AcWorker == acWorker).Select(x => x.AcKey).Distinct();

            // With no links for the worker, the first condition holds and every active resource is
            // returned. Otherwise a resource matches when its own key or its parent key is linked.
            return DbEntitySet.Where(x => x.AcStatus == "A").Where(x => !workerResources.Any() || (workerResources.Contains(x.AcKey) || workerResources.Contains(x.AcParent))).OrderBy(x => x.AcKey);
        }

        public bool CheckIfResursWorkerExists(string acWorker = "")
        {
            // True when at least one link row exists for the given worker.
            return Context.VHfResursWorkers.Where(y => y.AcWorker == acWorker).Count() > 0;

        }
    }
}
