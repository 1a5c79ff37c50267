/*
 * Declares ThrJob lookups by search term, name or int id, filter dropdown data, and add, update
 * and delete, where delete works by name.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrJobManager
    {
        IEnumerable<ThrJob> GetJobs(string searchTerm);

        ThrJob GetJobByName(string searchTerm);

        string GetJobDepartment(string jobId);
        List<WorkingPlaceFilterData> GetFilterDropdownData();
        IQueryable<ThrJob> GetAllJobs(PagedRequest pagedRequest);
        IQueryable<ThrJob> GetSuperiorJobs(string searchTerm, string filterBy);
        ThrJob AddJob(Job job);
        ThrJob UpdateJob(Job job);
        ThrJob GetJobById(int id);
        void DeleteJob(string name);
        /// <summary>
        /// Renaming has its own method that takes both the old and the new name and returns
        /// SpExecResult, separate from UpdateJob.
        /// </summary>
        SpExecResult UpdateJobName(string oldName, string newName);
    }
}
