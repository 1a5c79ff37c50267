/*
 * Queries workers' job rows. GetWorkerJobs lists one worker's rows in id order. The two lookup
 * methods return active rows ("T") whose job or department is non-empty and matches a search
 * prefix. GetWorkerDepartment returns the active row with the latest date.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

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
            return DbEntitySet.Where(q =>
                q.acActive == "T"
                && (string.IsNullOrEmpty(worker) || q.acWorker == worker)
                && (string.IsNullOrEmpty(searchTerm) || q.acJob.ToLower().StartsWith(searchTerm.ToLower()))
                && !string.IsNullOrEmpty(q.acJob))
                .OrderBy(o => o.acJob);
        }

        public IQueryable<THrPrsnJob> GetWorkerDepartmentsLookupItems(string searchTerm, string worker)
        {
            return DbEntitySet.Where(q =>
                q.acActive == "T"
                && (string.IsNullOrEmpty(worker) || q.acWorker == worker)
                && (string.IsNullOrEmpty(searchTerm) || q.acDept.ToLower().StartsWith(searchTerm.ToLower()))
                && !string.IsNullOrEmpty(q.acDept))
                .OrderBy(o => o.acJob);
        }

        public THrPrsnJob GetWorkerDepartment(string worker)
        {
            // An empty worker picks the latest active row across all workers, and null comes back
            // when no row qualifies.
            return DbEntitySet.Where(q => q.acActive == "T" && (string.IsNullOrEmpty(worker) || q.acWorker == worker)).OrderByDescending(x => x.adDate).FirstOrDefault();
        }
    }
}
