/*
 * Provides paged job listing, navigation, lookup by id, add, update, delete by name and superior
 * job search.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IJobV2Service
    {
        PagedResult<Job> GetAllJobs(JobPagedRequest pagedRequest);
        /// <summary>
        /// A null result is allowed when no neighbour exists in the direction chosen by isPrevious.
        /// </summary>
        int? GetNeighbourJob(int id, bool isPrevious);
        Job GetLastAddedJob();
        /// <summary>
        /// Deletes by name, while GetJobById reads by numeric id.
        /// </summary>
        StatusResponse Delete(string name);
        Job GetJobById(int id);
        Job AddJob(Job job, int userId);
        Job UpdateJob(Job job, int userId);
        IEnumerable<SuperiorJobLookupItemsResult> GetSuperiorJobs(string searchTerm, string filterBy);
    }
}
