/*
 * Reads worker job assignment rows as deferred queries. The lookup methods keep only active rows
 * (acActive "T") and treat an empty worker as all workers. They match the search term as a
 * case-insensitive prefix.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers
{
    public class WorkerJobManager : BaseManager<THrPrsnJob>, IWorkerJobManager
    {
        public WorkerJobManager(PantheonDbContext context) : base(context)
        {
            
        }

        public IQueryable<THrPrsnJob> GetWorkerJobs(string worker)
        {
            return DbEntitySet.Where(q => q.acWorker == worker).OrderBy(o => o.anQId);
        }

        public IQueryable<THrPrsnJob> GetWorkerJobsLookupItems(string searchTerm, string worker)
        {
            // Rows with an empty job are dropped, so every lookup item has text.
            return DbEntitySet.Where(q => q.acActive == "T" 
                                          && (string.IsNullOrEmpty(worker) || q.acWorker == worker)
                                          && (string.IsNullOrEmpty(searchTerm) || q.acJob.ToLower().StartsWith(searchTerm.ToLower())) 
                                          && !string.IsNullOrEmpty(q.acJob)).OrderBy(o => o.acJob);
        }

        public IQueryable<THrPrsnJob> GetWorkerDepartmentsLookupItems(string searchTerm, string worker)
        {
            // Filters and prefix-matches on department but still orders by job.
            return DbEntitySet.Where(q => q.acActive == "T" 
                                          && (string.IsNullOrEmpty(worker) || q.acWorker == worker)
                                          && (string.IsNullOrEmpty(searchTerm) || q.acDept.ToLower().StartsWith(searchTerm.ToLower())) 
                                          && !string.IsNullOrEmpty(q.acDept)).OrderBy(o => o.acJob);
        }

        public THrPrsnJob GetWorkerDepartment(string worker)
        {
            // Returns the most recent active row by adDate, or null if none. When worker is empty,
            // the search covers all workers.
            return DbEntitySet.Where(q => q.acActive == "T" 
                                         && (string.IsNullOrEmpty(worker) || q.acWorker == worker))
                                         .OrderByDescending(x => x.adDate)
                                         .FirstOrDefault();
        }
    }
}
