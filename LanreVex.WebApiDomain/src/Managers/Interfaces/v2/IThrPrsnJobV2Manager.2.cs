/*
 * Reads and changes a worker's THrPrsnJob rows: one job by worker and id, a composable query of
 * the worker's jobs, an update that returns the entity, and single or batch deletes.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IThrPrsnJobV2Manager
    {
        THrPrsnJob GetByWorkerAndId(string worker, int id);

        IQueryable<THrPrsnJob> GetByWorker(string worker);

        THrPrsnJob UpdateJob(THrPrsnJob tHrPrsnJob);

        void DeleteJobs(IEnumerable<THrPrsnJob> thrPrsnJobs);

        void Delete(THrPrsnJob job);
    }
}
