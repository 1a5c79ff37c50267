/*
 * Queries and writes a worker's job assignments in ThrPrsnJob, where rows are grouped by the
 * worker code acWorker. A row counts as active while its end date is null or later than the
 * current local time. Adds and updates save at once and return the reloaded entity, or null when
 * any exception is thrown.
 */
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

        public THrPrsnJob GetPersonJob(string workerId)
        {
            // Picks the latest assignment by adDate, or null if the worker has none.
            return Context.ThrPrsnJob.Where(x => x.acWorker == workerId)
                .OrderByDescending(x => x.adDate.Value).FirstOrDefault();
        }

        public List<THrPrsnJob> GetActiveJobs(string worker)
        {
            DateTime currentDate = DateTime.Now;
            return Context.ThrPrsnJob.Where(x => x.acWorker == worker && (x.adDateEnd == null || x.adDateEnd > currentDate)).ToList();
        }

        public IEnumerable<THrPrsnJob> GetAllActiveJobs()
        {
            DateTime currentDate = DateTime.Now;
            return Context.ThrPrsnJob.Where(x => x.adDateEnd == null || x.adDateEnd > currentDate).ToList();
        }

        public THrPrsnJob AddPersonJob(THrPrsnJob thrPrsnJob)
        {
            try
            {
                var prsnJob = Context.ThrPrsnJob.Where(x => x.acWorker == thrPrsnJob.acWorker);
                // anId is numbered per worker: with existing ids 1, 2 and 5 the new row gets 6,
                // and a worker's first row gets 1.
                var maxId = prsnJob.Count() != 0 ? prsnJob.Select(x => x.anId).Max() : 0;
                thrPrsnJob.anId = ++maxId;
                Context.ThrPrsnJob.Add(thrPrsnJob);
                Context.SaveChanges();
                // Re-reads the saved row so the returned entity holds the stored values.
                Context.Entry(thrPrsnJob).Reload();

                return thrPrsnJob;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public THrPrsnJob UpdatePersonJob(THrPrsnJob thrPrsnJob)
        {
            try
            {
                var prsnJob = Context.ThrPrsnJob.Find(thrPrsnJob.anQId);
                if (prsnJob == null)
                {
                    return null;
                }

                // Copies the incoming values onto the tracked row that Find located by its anQId
                // key.
                Context.Entry(prsnJob).CurrentValues.SetValues(thrPrsnJob);
                Context.SaveChanges();
                Context.Entry(prsnJob).Reload();

                return prsnJob;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
