/*
 * Handles ThrJob records. It offers a paged query from a JobPagedRequest, previous/next navigation
 * by integer id, fetch and delete by name, and the last-added job.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IThrJobV2Manager
    {
        IQueryable<ThrJob> GetAllJobs(JobPagedRequest pagedRequest);

        /// <summary>
        /// The result is a nullable int, so no neighbour can be expressed as null.
        /// </summary>
        int? GetNeighbourJob(int id, bool isPrevious);

        ThrJob GetLastAddedJob();

        ThrJob GetByName(string name);

        void Delete(string name);
    }
}
