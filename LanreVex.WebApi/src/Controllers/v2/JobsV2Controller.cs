/*
 * Exposes job records over HTTP under api/v2/jobs and hands each request to the job service. Every
 * action first runs one of three private permission checks. Each check asks the auth service for
 * the same right on two codes. When the check fails, the action answers 403 and never calls the
 * job service. Adding and updating also pass the caller's id, read from the request's claims by
 * UserClaimsHelper, along with the job. Service results become the response body, and null is
 * turned into 404 only in the two actions that test for it.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;

namespace LanreVex.WebApi.Controllers.v2
{
    [Route("api/v2/jobs")]
    public class JobsV2Controller : Controller
    {
        private readonly IJobV2Service _jobV2Service;
        private readonly IUserAuthV2Service _userAuthService;

        public JobsV2Controller(IJobV2Service jobV2Service, IUserAuthV2Service userAuthService)
        {
            _jobV2Service = jobV2Service;
            _userAuthService = userAuthService;
        }

        /// <summary>
        /// Only a null page gives 404; a page with no items is still returned as 200 with its body.
        /// </summary>
        [HttpGet]
        [Route("get-all-jobs")]
        public ActionResult<PagedResult<Job>> GetJobs([FromQuery] JobPagedRequest pagedRequest)
        {
            if (!CanAccess())
            {
                return StatusCode(403);
            }

            var jobs = _jobV2Service.GetAllJobs(pagedRequest);
            if (jobs != null)
            {
                return jobs;
            }
            return NotFound();
        }

        /// <summary>
        /// Both arguments bind from the query string; when isPrevious is omitted it stays true, so
        /// the service is asked for the previous job.
        /// </summary>
        [HttpGet]
        [Route("neighbour")]
        public ActionResult<int?> GetNeighbour(int id, bool isPrevious = true)
        {
            if (!CanAccess())
            {
                return StatusCode(403);
            }

            return _jobV2Service.GetNeighbourJob(id, isPrevious);
        }

        [HttpGet]
        [Route("get-last-added-job")]
        public ActionResult<Job> GetLastAddedJob()
        {
            if (!CanAccess())
            {
                return StatusCode(403);
            }

            var jobs = _jobV2Service.GetLastAddedJob();
            if (jobs == null)
            {
                return NotFound();
            }

            return jobs;
        }

        /// <summary>
        /// Deleting needs delete rights rather than read rights; the job is chosen by name from the
        /// query string and the service's status response is returned as is.
        /// </summary>
        [HttpDelete]
        public ActionResult<StatusResponse> Delete(string name)
        {
            if (!CanDelete())
            {
                return StatusCode(403);
            }

            var result = _jobV2Service.Delete(name);
            return result;
        }

        /// <summary>
        /// There is no null test here, so whatever the service returns for the id is passed
        /// straight through as the result.
        /// </summary>
        [HttpGet("{id}")]
        public ActionResult<Job> GetJobById(int id)
        {
            if (!CanAccess())
            {
                return StatusCode(403);
            }

            return _jobV2Service.GetJobById(id);
        }

        /// <summary>
        /// Adding and updating both need write rights on the two codes checked in CanUpdate.
        /// </summary>
        [HttpPost]
        public ActionResult<Job> AddJob([FromBody] Job job)
        {
            if (!CanUpdate())
            {
                return StatusCode(403);
            }

            return _jobV2Service.AddJob(job, UserClaimsHelper.Id(User));
        }

        [HttpPut]
        public ActionResult<Job> UpdateJob([FromBody] Job job)
        {
            if (!CanUpdate())
            {
                return StatusCode(403);
            }

            return _jobV2Service.UpdateJob(job, UserClaimsHelper.Id(User));
        }

        [HttpGet("lookup-items/superior")]
        public ActionResult<IEnumerable<SuperiorJobLookupItemsResult>> GetSuperiorJobs(string searchTerm = "", string filterBy = "")
        {
            if (!CanAccess())
            {
                return StatusCode(403);
            }

            var result = _jobV2Service.GetSuperiorJobs(searchTerm, filterBy);
            return Ok(result);
        }

        /// <summary>
        /// Both codes must grant the right, and &amp;&amp; skips the second auth call when the
        /// first fails; CanDelete and CanUpdate follow the same pattern.
        /// </summary>
        private bool CanAccess()
        {
            return (_userAuthService.CanRead("HRSIF") && _userAuthService.CanRead("HRSIFDELMESTO"));
        }

        private bool CanDelete()
        {
            return (_userAuthService.CanDelete("HRSIF") && _userAuthService.CanDelete("HRSIFDELMESTO"));
        }

        private bool CanUpdate()
        {
            return (_userAuthService.CanWrite("HRSIF") && _userAuthService.CanWrite("HRSIFDELMESTO"));
        }
    }
}
