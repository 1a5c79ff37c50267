/*
 * Job lookups, searches and maintenance: AddJob and UpdateJob take the contract Job and return the
 * stored ThrJob model. GetAllJobs pages through an IQueryable, and DeleteJob is addressed by name
 * while GetJobById uses an int id.
 */
using LanreVex.WebApi.Contracts;
using ThrJob = LanreVex.WebApiDomain.Models.ThrJob;
using LanreVex.WebApi.Contracts.FilterDropdownData;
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
    }
}
