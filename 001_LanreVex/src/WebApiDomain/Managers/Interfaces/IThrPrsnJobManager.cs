/*
 * Declares reads of person jobs: one or a List of active ones for a worker string, plus all active
 * jobs. It also declares add and update, each returning a THrPrsnJob.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrPrsnJobManager
    {
        THrPrsnJob GetPersonJob(string workerId);
        List<THrPrsnJob> GetActiveJobs(string worker);
        THrPrsnJob AddPersonJob(THrPrsnJob thrPrsnJob);
        THrPrsnJob UpdatePersonJob(THrPrsnJob thrPrsnJob);
        IEnumerable<THrPrsnJob> GetAllActiveJobs();
    }
}
