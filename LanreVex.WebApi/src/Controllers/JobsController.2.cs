/*
 * Serves job lookups and changes under api/v1/jobs. Reads go through the job manager and are
 * turned into the Job contract with AutoMapper. Writes go through the same manager and are stored
 * by calling the unit of work's Save, then the job is read back by id so the response shows the
 * stored state. Deletion first asks the person manager whether the job name is still in use and
 * refuses if it is.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers;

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
    public ActionResult<Contracts.PagedResult<Job?>> GetJobs([FromQuery] PagedRequest pagedRequest)
    {
        var allJobs = _thrJobManager.GetAllJobs(pagedRequest);

        if (allJobs != null)
        {
            // TotalItems is counted from this mapped sequence, so it always equals the number of
            // Items returned; it is not a separate figure from the manager.
            var result = _mapper.Map<IEnumerable<Job?>>(allJobs.AsQueryable());
            return new Contracts.PagedResult<Job?>
            {
                TotalItems = result.Count(),
                Items = result
            };
        }

        // Only a null from the manager gives 404; an empty collection still returns 200 with
        // TotalItems 0.
        return NotFound();
    }

    [HttpGet]
    [Route("get-job-by-id/{id}")]
    public ActionResult<Job?> GetJobById(int id)
    {
        // There is no existence check here, unlike UpdateJob, so whatever the manager and mapper
        // produce for an unknown id is returned with 200.
        var job = _thrJobManager.GetJobById(id);
        var mappedJob = _mapper.Map<Job>(job);

        return mappedJob;
    }

    [HttpGet]
    [Route("get-job-by-name/{name}")]
    public ActionResult<Job?> GetJobByName(string name)
    {
        var job = _thrJobManager.GetJobByName(name);
        var mappedJob = _mapper.Map<Job>(job);

        return mappedJob;
    }
    
    [HttpGet]
    [Route("get-superior-jobs")]
    public ActionResult<IEnumerable<SuperiorJobLookupItemsResult>?> GetSuperiorJobs(string searchTerm, string filterBy)
    {
        var jobsQueryable = _thrJobManager.GetSuperiorJobs(searchTerm, filterBy);
        // Only the name is projected, and ToList runs the query before it returns.
        var result = jobsQueryable.Select(x => new SuperiorJobLookupItemsResult
        {
            Name = x.acName
        }).ToList();

        return result;
    }

    [HttpPost]
    public ActionResult<Job> AddJob([FromBody] Job job)
    {
        var newJob = _thrJobManager.AddJob(job);
        // Save must come before the reload, so the job read back by newJob.anQId is the persisted
        // one.
        _unitOfWork.Save();

        var job1 = _thrJobManager.GetJobById(newJob.anQId);
        var mappedJob = _mapper.Map<Job>(job1);

        return mappedJob;
    }

    [HttpPut]
    public ActionResult<Job> UpdateJob([FromBody] Job job)
    {
        var jobBeforeUpdate = _thrJobManager.GetJobById(job.Id);

        // An unknown id stops here with 404 before any update or Save runs.
        if (jobBeforeUpdate == null)
        {
            return NotFound();
        }

        _thrJobManager.UpdateJob(job);
        _unitOfWork.Save();

        var jobAfterUpdate = _thrJobManager.GetJobById(job.Id);
        var mappedJob = _mapper.Map<Job>(jobAfterUpdate);

        return mappedJob;
    }

    [HttpPost]
    [Route("delete-job")]
    public bool DeleteJob([FromBody] string name)
    {
        // The whole answer is this flag: false when the name is in use and nothing is deleted,
        // true after the delete has been saved.
        var isInUse = _thrPrsnManager.IsJobInUse(name);

        if (isInUse)
        {
            return false;
        }

        _thrJobManager.DeleteJob(name);
        _unitOfWork.Save();

        return true;
    }
}
