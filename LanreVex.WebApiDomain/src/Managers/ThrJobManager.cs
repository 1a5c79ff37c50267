/*
 * Reads and maintains job definitions (ThrJob), which are matched by the name acName as well as by
 * the id anQId. Search methods build deferred queries: a simple prefix search, a paged list and a
 * list of candidate superior jobs. Add, update and delete only stage changes and leave SaveChanges
 * to the caller, and IsActive is stored as the flags T and F.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using ThrJob = LanreVex.WebApiDomain.Models.ThrJob;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrJobManager : BaseManager<ThrJob>, IThrJobManager
    {
        public ThrJobManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<ThrJob> GetJobs(string searchTerm)
        {
            // A null term returns every job. Otherwise it returns the jobs whose names start with
            // the term, ordered by name.
            return Context.ThrJob.Where(x => searchTerm == null || x.acName.StartsWith(searchTerm))
                .OrderBy(x => x.acName);
        }

        public List<WorkingPlaceFilterData> GetFilterDropdownData()
        {
            // Null or empty names are dropped, and duplicate names stay.
            return Context.ThrJob.Select(x => new WorkingPlaceFilterData
            {
                Name = x.acName
            }).Where(x => !string.IsNullOrEmpty(x.Name)).OrderBy(o => o.Name).ToList();
        }

        public ThrJob GetJobByName(string searchTerm)
        {
            return Context.ThrJob.Where(x => x.acName.Equals(searchTerm)).FirstOrDefault();
        }

        public ThrJob GetJobById(int id)
        {
            return Context.ThrJob.Where(x => x.anQId == id).FirstOrDefault();
        }

        public string GetJobDepartment(string jobId)
        {
            // jobId is compared with acName, and the method returns that job's department, or null
            // when nothing matches.
            return Context.ThrJob.Where(x => x.acName == jobId).Select(x => x.acDeptId).FirstOrDefault();
        }

        public IQueryable<ThrJob> GetAllJobs(PagedRequest pagedRequest)
        {
            // Keywords match case-insensitively in the department, name, name2 or superior name.
            // Status must equal acActive exactly, and unnamed jobs are always excluded. Sort,
            // Filter and Paginate then run on the result in that order.
            return Context.ThrJob
                .Where(q =>
                    ((string.IsNullOrEmpty(pagedRequest.Keywords)
                      || q.acDeptId.ToLower().Contains(pagedRequest.Keywords.ToLower())
                      || q.acName.ToLower().Contains(pagedRequest.Keywords.ToLower())
                      || q.acName2.ToLower().Contains(pagedRequest.Keywords.ToLower())
                      || q.acNameSuperior.ToLower().Contains(pagedRequest.Keywords.ToLower())
                     ) && (string.IsNullOrEmpty(pagedRequest.Status) || q.acActive == pagedRequest.Status)
                    && !string.IsNullOrEmpty(q.acName)
                    )
                )
                .Sort(pagedRequest)
                .Filter(pagedRequest)
                .Paginate(pagedRequest);
        }

        public IQueryable<ThrJob> GetSuperiorJobs(string searchTerm, string filterBy = "")
        {
            return Context.ThrJob
                .Where(q =>
                    (string.IsNullOrEmpty(searchTerm)
                     || q.acName.ToLower().Contains(searchTerm.ToLower())) && q.acActive == "T" && q.acName != filterBy
                    );
        }

        public ThrJob AddJob(Job job)
        {
            var jobToSave = new ThrJob
            {
                acActive = job.IsActive ? "T" : "F",
                acDeptId = job.Department ?? string.Empty,
                acName = job.Name,
                acName2 = job.Name2,
                acNameSuperior = job.NameSuperior ?? string.Empty,
            };

            DbEntitySet.Add(jobToSave);

            return jobToSave;
        }

        public ThrJob UpdateJob(Job job)
        {
            // Applies the same field mapping as AddJob to the row with the matching anQId.
            var _job = DbEntitySet.FirstOrDefault(q => q.anQId == job.Id);

            _job.acActive = job.IsActive ? "T" : "F";
            _job.acDeptId = job.Department ?? string.Empty;
            _job.acName = job.Name;
            _job.acName2 = job.Name2;
            _job.acNameSuperior = job.NameSuperior ?? string.Empty;

            DbEntitySet.Update(_job);

            return _job;
        }

        public void DeleteJob(string name)
        {
            // Removes the first job with that name.
            var job = DbEntitySet.FirstOrDefault(q => q.acName == name);
            DbEntitySet.Remove(job);
        }
    }
}
