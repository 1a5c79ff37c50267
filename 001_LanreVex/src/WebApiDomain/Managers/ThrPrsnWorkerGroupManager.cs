/*
 * Reads and replaces a worker's leader rows, where acWorkerDest names the leader and anId ties the
 * row to one of the worker's jobs. The active-leader queries load the rows and match them in
 * memory against the jobs returned by the job manager, using anId. UpdateLeaders removes all of
 * the worker's rows, then adds LEADER rows bound to the worker's current job, and saves straight
 * away. One query runs a SQL script loaded from resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrPrsnWorkerGroupManager : BaseManager<ThrPrsnWorkerGroup>, IThrPrsnWorkerGroupManager
    {
        private readonly IThrPrsnJobManager _thrPrsnJobManager;
        public ThrPrsnWorkerGroupManager(PantheonDbContext context,
            IThrPrsnJobManager thrPrsnJobManager) : base(context)
        {
            _thrPrsnJobManager = thrPrsnJobManager;
        }

        public IQueryable<ThrPrsnWorkerGroup> GetLeadersFromLastActiveJob(string worker)
        {
            // The script text is loaded by resource name, and the worker id is bound as the Worker
            // parameter.
            var procedureScript = SqlResourceHelper.GetResourceContent("TimeAttendance.GetLeadersFromLastActiveJob");
            return SpCall.WithContext(this.Context).WithSql(procedureScript).WithParameter("Worker", worker)
                .ExecuteScript<ThrPrsnWorkerGroup>();

        }

        public List<ThrPrsnWorkerGroup> GetLeaders(string worker)
        {
            List<ThrPrsnWorkerGroup> res = new List<ThrPrsnWorkerGroup>();
            // The empty list created above is discarded and replaced by the query result.
            res = DbEntitySet.Where(q => q.acWorker == worker).ToList();
            return res;
        }

        public List<ThrPrsnWorkerGroup> GetActiveLeaders(string worker)
        {
            List<ThrPrsnWorkerGroup> res = new List<ThrPrsnWorkerGroup>();
            // The worker's rows are loaded once and filtered in memory for each active job. Each
            // row is added once per matching job.
            List<ThrPrsnWorkerGroup> allLeaders = DbEntitySet.Where(q => q.acWorker == worker).ToList();

            foreach (var activeJob in _thrPrsnJobManager.GetActiveJobs(worker))
            {
                var leader = allLeaders.Where(q => q.anId == activeJob.anId).ToList();
                res.AddRange(leader);
            }
            return res;
        }

        public IEnumerable<ThrPrsnWorkerGroup> GetAllActiveLeaders()
        {
            List<ThrPrsnWorkerGroup> res = new List<ThrPrsnWorkerGroup>();
            // Loads the whole table into memory. The match below uses both anId and acWorker,
            // because the active jobs span all workers.
            List<ThrPrsnWorkerGroup> allLeaders = DbEntitySet.ToList();

            foreach (var activeJob in _thrPrsnJobManager.GetAllActiveJobs())
            {
                var leader = allLeaders.Where(q => q.anId == activeJob.anId && q.acWorker == activeJob.acWorker);
                res.AddRange(leader);
            }
            return res;
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through
        /// IThrPrsnWorkerGroupManager.
        /// </summary>
        List<ThrPrsnWorkerGroup> IThrPrsnWorkerGroupManager.UpdateLeaders(string worker, List<string> newLeaders, int UserId)
        {
            var oldLeaders = GetLeaders(worker);
            var activeJob = _thrPrsnJobManager.GetPersonJob(worker);
            // Without a current job it returns null before anything is removed, so the existing
            // leaders stay.
            if (activeJob == null)
            {
                return null;
            }

            var anId = activeJob.anId;

            // Every row of the worker is removed, whatever its acWorkerGroup or anId, so rows tied
            // to other jobs go too.
            DbEntitySet.RemoveRange(oldLeaders);

            foreach (var newLeader in newLeaders)
            {
                ThrPrsnWorkerGroup res = new ThrPrsnWorkerGroup();
                res.acWorkerDest = newLeader;
                res.acWorker = worker;
                res.acWorkerGroup = "LEADER";
                res.anUserIns = UserId;
                res.anUserChg = UserId;
                res.adTimeIns = DateTime.Now;
                res.adTimeChg = DateTime.Now;
                res.anId = anId;

                DbEntitySet.Add(res);
            }
            // One SaveChanges commits the removals and inserts together. An empty newLeaders list
            // leaves the worker with no rows.
            Context.SaveChanges();

            // Re-reads the worker's rows so the result reflects what was saved.
            return GetLeaders(worker);
        }

        public object GetLeadersObject(string worker)
        {
            // Key always holds the queried worker itself, and Value holds each leader.
            return DbEntitySet
                .Where(q => q.acWorker == worker)
                .Select(x => new { Key = x.acWorker, Value = x.acWorkerDest })
                .ToList();
        }
    }
}
