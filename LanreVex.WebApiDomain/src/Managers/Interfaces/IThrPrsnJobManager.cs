/*
 * THrPrsnJob lookups by worker, id and job name, with add and update returning the stored row.
 * Active jobs come back as a List for one worker, as an IEnumerable across all workers, and as an
 * IQueryable for searches narrowed by a term and a filterBy string.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrPrsnJobManager
    {
        THrPrsnJob GetJobByWorkerAndId(string worker, int id);

        THrPrsnJob GetPersonJob(string workerId, string jobName);

        List<THrPrsnJob> GetActiveJobs(string worker);

        THrPrsnJob GetPersonLastActiveJob(string workerId);

        THrPrsnJob AddPersonJob(THrPrsnJob thrPrsnJob);

        THrPrsnJob UpdatePersonJob(THrPrsnJob thrPrsnJob);

        IEnumerable<THrPrsnJob> GetAllActiveJobs();

        IQueryable<THrPrsnJob> GetWorkerActiveJobs(string searchTerm, string filterBy);
    }
}
