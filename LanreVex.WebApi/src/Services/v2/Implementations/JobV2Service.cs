/*
 * Exposes job records to the v2 API by handing each call to a job manager and converting the
 * domain rows into the Job contract with AutoMapper. Paged and neighbour reads go through the v2
 * job manager, while single-job reads, adds, updates and superior-job lookups go through the other
 * job manager. Deletion also checks with the person manager whether any person still refers to the
 * job name. Adds and updates are saved through the unit of work before the stored row is read back
 * and mapped, so callers get the saved state.
 */
using AutoMapper;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class JobV2Service : IJobV2Service
    {
        private readonly IThrJobV2Manager _thrJobV2Manager;
        private readonly IThrJobManager _thrJobManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public JobV2Service(
            IThrJobV2Manager thrJobV2Manager,
            IThrJobManager thrJobManager,
            IThrPrsnManager thrPrsnManager,
            IMapper mapper,
            IUnitOfWork unitOfWork)
        {
            _thrJobV2Manager = thrJobV2Manager;
            _thrJobManager = thrJobManager;
            _thrPrsnManager = thrPrsnManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        // ── Read v2 ───────────────────────────────────────────────────────────

        public PagedResult<Job> GetAllJobs(JobPagedRequest pagedRequest)
        {
            var jobs = _thrJobV2Manager.GetAllJobs(pagedRequest);
            // ProjectTo turns the manager's query into a Job query, so the mapping becomes part of
            // the query rather than running on loaded rows.
            var projected = _mapper.ProjectTo<Job>(jobs);
            return new PagedResult<Job>
            {
                TotalItems = projected.Count(),
                Items = projected
            };
        }

        public int? GetNeighbourJob(int id, bool isPrevious)
        {
            return _thrJobV2Manager.GetNeighbourJob(id, isPrevious);
        }

        public Job GetLastAddedJob()
        {
            var thrJob = _thrJobV2Manager.GetLastAddedJob();
            var job = _mapper.Map<Job>(thrJob);
            return job;
        }

        // ── Write ─────────────────────────────────────────────────────────────

        public StatusResponse Delete(string name)
        {
            // A null name lookup means the job does not exist, which gives a plain NotOk with no
            // reason.
            var jobExists = (_thrJobV2Manager.GetByName(name) != null);
            if (!jobExists)
            {
                return StatusResponse.NotOk();
            }
            // Refuses early with "inUse" when a person still refers to the job name, before any
            // delete is tried.
            if (_thrPrsnManager.IsJobInUse(name))
            {
                return StatusResponse.NotOk("inUse");
            }
            try
            {
                _thrJobV2Manager.Delete(name);
                return StatusResponse.Ok();
            }
            catch (DbUpdateException ex)
            {
                // SQL Server error 547 is a constraint conflict, so a row still referenced
                // elsewhere gives the same "inUse" answer as the check above; any other database
                // error is rethrown unchanged.
                if (ex.InnerException is SqlException sqlEx && sqlEx.Number == 547)
                {
                    return StatusResponse.NotOk("inUse");
                }
                throw;
            }
        }

        // ── Legacy reads ──────────────────────────────────────────────────────

        public Job GetJobById(int id)
        {
            var thrJob = _thrJobManager.GetJobById(id);
            if (thrJob == null)
            {
                // Returns null rather than mapping when no job has this id, so callers can tell
                // "not found" apart from an empty Job.
                return null;
            }
            return _mapper.Map<Job>(thrJob);
        }

        // ── Write ─────────────────────────────────────────────────────────────

        public Job AddJob(Job job, int userId)
        {
            var thrJob = _thrJobManager.AddJob(job);
            // Save must run before the read below so that the job is looked up by the anQId of the
            // entity AddJob returned and the stored row is mapped.
            _unitOfWork.Save();
            var addedThrJob = _thrJobManager.GetJobById(thrJob.anQId);
            var addedJob = _mapper.Map<Job>(addedThrJob);
            return addedJob;
        }

        public Job UpdateJob(Job job, int userId)
        {
            // Checks first that the job exists, so an unknown id returns null and nothing is
            // saved.
            var thrJob = _thrJobManager.GetJobById(job.Id);
            if (thrJob == null)
            {
                return null;
            }
            _thrJobManager.UpdateJob(job);
            _unitOfWork.Save();
            var updatedThrJob = _thrJobManager.GetJobById(job.Id);
            var updatedJob = _mapper.Map<Job>(updatedThrJob);
            return updatedJob;
        }

        // ── Lookups ───────────────────────────────────────────────────────────

        public IEnumerable<SuperiorJobLookupItemsResult> GetSuperiorJobs(string searchTerm, string filterBy)
        {
            // ToList runs the lookup at once, so the returned items no longer depend on the
            // manager's query.
            return _thrJobManager.GetSuperiorJobs(searchTerm, filterBy)
                .Select(x => new SuperiorJobLookupItemsResult
                {
                    Name = x.acName
                })
                .ToList();
        }
    }
}
