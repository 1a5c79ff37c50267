/*
 * Serves job records by calling two job managers and a person manager, converting domain rows to
 * Job contracts through AutoMapper. Reads return mapped results, or null when the lookup finds
 * nothing. Writes go through _thrJobManager followed by _unitOfWork.Save(), and then the row is
 * read back by id and mapped, so callers get the stored state. Deletion first checks that the job
 * exists and that no person uses it, and only then asks the manager to delete.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class JobV2Service : IJobV2Service
{
    private readonly IThrJobV2Manager _thrJobV2Manager;
    private readonly IThrJobManager _thrJobManager;
    private readonly IThrPrsnManager _thrPrsnManager;
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;

    public JobV2Service(IThrJobV2Manager thrJobV2Manager,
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

    public PagedResult<Job> GetAllJobs(JobPagedRequest pagedRequest)
    {
        var jobs = _thrJobV2Manager.GetAllJobs(pagedRequest);
        // ProjectTo keeps the projection part of the query, so Count() runs against the projected
        // query and Items stays deferred until the caller enumerates it.
        var jobsResult = _mapper.ProjectTo<Job>(jobs);

        return new PagedResult<Job>
        {
            TotalItems = jobsResult.Count(),
            Items = jobsResult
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

    /// <summary>
    /// Returns a plain NotOk when no job has this name. It returns NotOk("IN_USE") when the person
    /// manager reports the name in use, or when the delete fails on a reference constraint.
    /// </summary>
    public StatusResponse Delete(string name)
    {
        var thrJob = _thrJobV2Manager.GetByName(name);
        if (thrJob == null)
        {
            return StatusResponse.NotOk();
        }

        var jobInUse = _thrPrsnManager.IsJobInUse(name);
        if (jobInUse)
        {
            return StatusResponse.NotOk("IN_USE");
        }

        try
        {
            _thrJobV2Manager.Delete(name);
            return StatusResponse.Ok();
        }
        catch (DbUpdateException e)
        {
            // A reference that the IsJobInUse check does not see still surfaces as a
            // DbUpdateException. Its inner message is matched against the text "REFERENCE
            // constraint" and reported as IN_USE. Any other update failure is rethrown unchanged.
            if (e.InnerException?.Message?.Contains("REFERENCE constraint") == true)
            {
                return StatusResponse.NotOk("IN_USE");
            }
            throw;
        }
    }

    public Job GetJobById(int id)
    {
        var thrJob = _thrJobManager.GetJobById(id);
        if (thrJob == null)
        {
            return null;
        }

        var job = _mapper.Map<Job>(thrJob);
        return job;
    }

    public Job AddJob(Job job, int userId)
    {
        var thrJob = _thrJobManager.AddJob(job);
        _unitOfWork.Save();

        // The job is re-read by the anQId the add produced after saving, so the mapped result
        // carries values set during the save, such as the generated id.
        var newJob = _thrJobManager.GetJobById(thrJob.anQId);
        var newThrJob = _mapper.Map<Job>(newJob);

        return newThrJob;
    }

    public Job UpdateJob(Job job, int userId)
    {
        // Returns null without writing anything when no job has this id. Otherwise it updates,
        // saves and re-reads so the response reflects the stored row.
        var thrJob = _thrJobManager.GetJobById(job.Id);
        if (thrJob == null)
        {
            return null;
        }
        
        _thrJobManager.UpdateJob(job);
        _unitOfWork.Save();

        var newJob = _thrJobManager.GetJobById(job.Id);
        var newThrJob = _mapper.Map<Job>(newJob);

        return newThrJob;
    }

    public IEnumerable<SuperiorJobLookupItemsResult> GetSuperiorJobs(string searchTerm, string filterBy)
    {
        // Only acName is carried into the lookup result, and ToList materializes the list before
        // returning.
        var result = _thrJobManager.GetSuperiorJobs(searchTerm, filterBy)
            .Select(x => new SuperiorJobLookupItemsResult
            {
                Name = x.acName
            }).ToList();

        return result;
    }
}
