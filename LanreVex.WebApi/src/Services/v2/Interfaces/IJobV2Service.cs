/*
 * Declares paged job listing, neighbour navigation and single-job reads and writes. Adds and
 * updates take the acting userId.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.v2;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IJobV2Service
    {
        public PagedResult<Job> GetAllJobs(JobPagedRequest pagedRequest);

        /// <summary>
        /// Returns null when no adjacent job id is given back; isPrevious selects the direction.
        /// </summary>
        public int? GetNeighbourJob(int id, bool isPrevious);

        public Job GetLastAddedJob();

        /// <summary>
        /// Deletes by name, while reads use an integer id.
        /// </summary>
        public StatusResponse Delete(string name);

        public Job GetJobById(int id);

        public Job AddJob(Job job, int userId);

        public Job UpdateJob(Job job, int userId);

        public IEnumerable<SuperiorJobLookupItemsResult> GetSuperiorJobs(string searchTerm, string filterBy);
    }
}
