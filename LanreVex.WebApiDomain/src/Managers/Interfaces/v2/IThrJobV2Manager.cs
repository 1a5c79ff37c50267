/*
 * Handles ThrJob, which the alias below binds to the Models type: a paged query from
 * JobPagedRequest, a nullable neighbour id, the last added job, and lookup and delete by name.
 */
using LanreVex.WebApi.Contracts;
using ThrJob = LanreVex.WebApiDomain.Models.ThrJob;
using LanreVex.WebApi.Contracts.v2;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

public interface IThrJobV2Manager
{
    IQueryable<ThrJob> GetAllJobs(JobPagedRequest pagedRequest);

    int? GetNeighbourJob(int id, bool isPrevious);

    ThrJob GetLastAddedJob();

    ThrJob GetByName(string name);

    void Delete(string name);
}
