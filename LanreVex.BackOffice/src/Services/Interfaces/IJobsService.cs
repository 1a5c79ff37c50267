/*
 * Declares job management: a paged list, and create and update calls that return the stored job.
 * Jobs are read by integer id or by name and deleted by name with a success flag. A superior-job
 * dropdown takes an optional search term.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IJobsService
    {
        Task<PagedResult<Job>> GetAllJobs(PagedRequest data);
        Task<Job> CreateJob(Job job);
        Task<Job> GetJobAsync(int id);
        Task<Job> UpdateJob(Job job);
        Task<Job> GetJobByName(string name);
        Task<bool> DeleteJob(string name);
        Task<IEnumerable<Select2Response>> SuperiorJobDropdownValues(string searchTerm = "");
    }
}
