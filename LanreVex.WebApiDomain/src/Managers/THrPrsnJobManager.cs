/*
 * Queries and saves worker job rows through the EF Core context. A job counts as active when its
 * end date is null or later than the current local time, which each active-job method captures
 * once before building its filter. Single-row lookups pick the newest match, by adDate or by
 * insert time, and return null when nothing matches. AddPersonJob numbers anId per worker before
 * inserting, and both write methods save at once and reload the entity from the database.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrPrsnJobManager : BaseManager<THrPrsnJob>, IThrPrsnJobManager
    {
        public ThrPrsnJobManager(PantheonDbContext context) : base(context)
        {

        }

        /// <summary>
        /// Several rows can share a worker and id; the one with the latest adDate is returned.
        /// </summary>
        public THrPrsnJob GetJobByWorkerAndId(string worker, int id)
        {
            return Context.ThrPrsnJob.Where(x => x.acWorker == worker && x.anId == id)
                                     .OrderByDescending(x => x.adDate!.Value).FirstOrDefault();
        }

        public THrPrsnJob GetPersonJob(string workerId, string jobName)
        {
            return Context.ThrPrsnJob.Where(x => x.acWorker == workerId && x.acJob == jobName)
                                     .OrderByDescending(x => x.adDate!.Value).FirstOrDefault();
        }

        public THrPrsnJob GetPersonLastActiveJob(string workerId)
        {
            DateTime currentDate = DateTime.Now;
            // Among active jobs, the one most recently inserted by adTimeIns is chosen.
            return Context.ThrPrsnJob.Where(x => x.acWorker == workerId && (x.adDateEnd == null || x.adDateEnd > currentDate))
                                     .OrderByDescending(x => x.adTimeIns).FirstOrDefault();
        }

        /// <summary>
        /// For given worker, retrieve all jobs that have no end date or end date is in future.
        /// </summary>
        /// <param name="worker"></param>
        /// <returns></returns>
        public List<THrPrsnJob> GetActiveJobs(string worker)
        {
            DateTime currentDate = DateTime.Now;
            return Context.ThrPrsnJob.Where(x => x.acWorker == worker && (x.adDateEnd == null || x.adDateEnd > currentDate)).ToList();
        }

        /// <summary>
        /// filterBy is matched against the worker code and searchTerm against the job name, both
        /// lowercased so the match ignores case. A null or empty searchTerm skips the name filter.
        /// The query is returned unexecuted so callers can sort or page it further.
        /// </summary>
        public IQueryable<THrPrsnJob> GetWorkerActiveJobs(string searchTerm, string filterBy)
        {
            DateTime currentDate = DateTime.Now;
            return Context.ThrPrsnJob.Where(x => x.acWorker == filterBy && 
                   (x.adDateEnd == null || x.adDateEnd > currentDate) && 
                   (String.IsNullOrEmpty(searchTerm) || x.acJob.ToLower().Contains(searchTerm.ToLower())));
        }

        public IEnumerable<THrPrsnJob> GetAllActiveJobs()
        {
            DateTime currentDate = DateTime.Now;
            return Context.ThrPrsnJob.Where(x => x.adDateEnd == null || x.adDateEnd > currentDate).ToList();
        }

        public THrPrsnJob AddPersonJob(THrPrsnJob thrPrsnJob)
        {
            // anId runs as a sequence per worker, and the Count check avoids calling Max on an
            // empty set. A worker with anId 1, 2 and 5 gets 6, and a worker with no rows gets 1.
            int maxAnId = Context.ThrPrsnJob.Where(x => x.acWorker == thrPrsnJob.acWorker).Count() != 0
                          ? Context.ThrPrsnJob.Where(x => x.acWorker == thrPrsnJob.acWorker).Max(x => x.anId) : 0;
            thrPrsnJob.anId = ++maxAnId;            
            Context.ThrPrsnJob.Add(thrPrsnJob);
            Context.SaveChanges();
            // Reload refreshes the entity with any values the database set during the insert.
            Context.Entry(thrPrsnJob).Reload();
            return thrPrsnJob;
        }

        public THrPrsnJob UpdatePersonJob(THrPrsnJob thrPrsnJob)
        {
            // Find looks up by the anQId key and returns an entity the context already tracks if
            // there is one.
            THrPrsnJob? existingThrPrsnJob = Context.ThrPrsnJob.Find(thrPrsnJob.anQId);
            // An unknown key returns null and nothing is saved.
            if (existingThrPrsnJob == null)
                return null;
            // Copy the new values into the existing entity
            Context.Entry(existingThrPrsnJob).CurrentValues.SetValues(thrPrsnJob);

            // Save changes
            Context.SaveChanges();

            // Reload if needed
            Context.Entry(existingThrPrsnJob).Reload();
            
            // The result is the tracked instance with the incoming values copied onto it by
            // SetValues, not the object passed in.
            return existingThrPrsnJob;
        }
    }
}
