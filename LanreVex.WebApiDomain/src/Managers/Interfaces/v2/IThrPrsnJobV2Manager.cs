/*
 * Handles THrPrsnJob records for each worker: lookup by worker and id, a query by worker, an
 * update that returns the entity, single and batch delete, and a bool check for job use.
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

        bool IsJobUsed(string worker, int id);
    }
}
