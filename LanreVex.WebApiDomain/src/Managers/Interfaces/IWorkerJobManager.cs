/*
 * Reads THrPrsnJob records scoped to a worker string: all of a worker's jobs, job and department
 * lookups filtered by a search term, and one department record.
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
