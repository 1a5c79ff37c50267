/*
 * Exposes job records over REST. Reads go through the job manager, and the results are mapped to
 * the Job contract with AutoMapper. Add and update stage a change through the manager, commit it
 * with the unit of work, and then read the job back, so the response shows the stored row rather
 * than the request body. Delete first asks the person manager whether anyone still holds the job.
 */
using AutoMapper;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/jobs")]
    public class JobsController : Controller
    {
        private readonly IThrJobManager _thrJobManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IThrPrsnManager _thrPrsnManager;

        public JobsController(IThrJobManager thrJobManager, IMapper mapper, IUnitOfWork unitOfWork, IThrPrsnManager thrPrsnManager)
        {
            _thrJobManager = thrJobManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _thrPrsnManager = thrPrsnManager;
        }

        [HttpGet]
        [Route("get-all-jobs")]
        public ActionResult<PagedResult<Job>> GetJobs([FromQuery] PagedRequest pagedRequest)
        {
            var jobsResult = _thrJobManager.GetAllJobs(pagedRequest);

            if (jobsResult != null)
            {
                // TotalItems is set to the number of mapped items in this response. It is not a
                // separate count of all stored jobs.
                var jobs = _mapper.Map<IEnumerable<Job>>(jobsResult.AsQueryable());

                var result = new PagedResult<Job>()
                {
                    TotalItems = jobs.Count(),
                    Items = jobs
                };

                return result;
            }

            // NotFound is returned only when the manager returns null. An empty result is still
            // returned as a paged result with zero items.
            return NotFound();
        }

        [HttpGet]
        [Route("get-job-by-id/{id}")]
        public ActionResult<Job> GetJobById(int id)
        {
            var jobResult = _thrJobManager.GetJobById(id);
            var job = _mapper.Map<Job>(jobResult);
            return job;
        }

        [HttpGet]
        [Route("get-job-by-name/{name}")]
        public ActionResult<Job> GetJobByName(string name)
        {
            var jobResult = _thrJobManager.GetJobByName(name);
            var job = _mapper.Map<Job>(jobResult);
            return job;
        }

        [HttpGet]
        [Route("get-superior-jobs")]
        public ActionResult<IEnumerable<SuperiorJobLookupItemsResult>> GetSuperiorJobs(string searchTerm, string filterBy)
        {

            var jobResult = _thrJobManager.GetSuperiorJobs(searchTerm, filterBy);

            // Only the job name is projected into each lookup item.
            var superiorJobs = jobResult.Select(x =>
                         new SuperiorJobLookupItemsResult { Name = x.acName }).ToList();
                         
            return superiorJobs;
        }

        [HttpPost]
        public ActionResult<Job> AddJob([FromBody] Job job)
        {
            var jobAddedResult = _thrJobManager.AddJob(job);
            // Save must run before the re-read, because anQId on the added entity is used as the
            // key for that lookup.
            _unitOfWork.Save();
            var jobGetResult = _thrJobManager.GetJobById(jobAddedResult.anQId);
            var added = _mapper.Map<Job>(jobGetResult);
            
            return added;
        }
        
        [HttpPut]
        public ActionResult<Job> UpdateJob([FromBody] Job job)
        {
            var jobResult = _thrJobManager.GetJobById(job.Id);

            // The existence check returns 404 before any update is staged, so nothing is saved for
            // an unknown ID.
            if (jobResult == null)
                return NotFound();

            _thrJobManager.UpdateJob(job);
            _unitOfWork.Save();
            var jobGetResult = _thrJobManager.GetJobById(job.Id);
            var added = _mapper.Map<Job>(jobGetResult);
            
            return added;
        }

        [HttpPost]
        [Route("delete-job")]
        public bool DeleteJob([FromBody] string name)
        {
            // The job is identified by name. If any person still uses it, the method returns false
            // and deletes nothing. It returns true only after the delete is committed.
            var jobBeingUsed = _thrPrsnManager.IsJobInUse(name);

            if (jobBeingUsed)
                return false;

            _thrJobManager.DeleteJob(name);
            _unitOfWork.Save();

            return true;
        }
    }
}
