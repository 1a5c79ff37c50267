/*
 * Declares worker-scoped access to THrPrsnJob rows. Three members return IQueryable results that
 * callers can still filter and page, and one returns a single THrPrsnJob for a worker.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IWorkerJobManager
    {
        IQueryable<THrPrsnJob> GetWorkerJobs(string worker);

        IQueryable<THrPrsnJob> GetWorkerJobsLookupItems(string searchTerm, string worker);

        IQueryable<THrPrsnJob> GetWorkerDepartmentsLookupItems(string searchTerm, string worker);
        THrPrsnJob GetWorkerDepartment(string worker);
    }
}
